/*
 * Tells Entity Framework how panel domains map to the Domains table: the key, required IP columns,
 * one column per property and required links to the owner, creator and last-changer users. Mail
 * settings, page logos and texts, tariff texts, symbol codes, the redirect URL and the login flags
 * are plain columns stored as given. The type is written as Models.Domain so that it names the
 * entity class in SMSPanel.Domain.Models rather than the SMSPanel.Domain namespace.
 */
using System.Data.Entity.ModelConfiguration;

namespace SMSPanel.Domain.Models.Mapping
{
    /// <summary>
    /// Maps the panel domains with their owner and the texts and logos of their pages.
    /// </summary>
    public class DomainMap : EntityTypeConfiguration<Models.Domain>
    {
        public DomainMap()
        {
            // Primary Key
            this.HasKey(t => t.ID);

            // Properties
            this.Property(t => t.CreatorIP)
                .IsRequired()
                .HasMaxLength(15);

            this.Property(t => t.LastChangerIP)
                .IsRequired()
                .HasMaxLength(15);

            // Table & Column Mappings
            this.ToTable("Domains");
            this.Property(t => t.ID).HasColumnName("ID");
            this.Property(t => t.DomainName).HasColumnName("DomainName");
            this.Property(t => t.Company).HasColumnName("Company");
            this.Property(t => t.OnlineRegisteration).HasColumnName("OnlineRegisteration");
            this.Property(t => t.Protocol).HasColumnName("Protocol");
            this.Property(t => t.IsActive).HasColumnName("IsActive");
            this.Property(t => t.MailSMTP).HasColumnName("MailSMTP");
            this.Property(t => t.MailSender).HasColumnName("MailSender");
            // MailSMTP, MailSender and MailPassword are plain columns; the mapping does not
            // transform their values on the way in or out.
            this.Property(t => t.MailPassword).HasColumnName("MailPassword");
            this.Property(t => t.Users_ID_Creator).HasColumnName("Users_ID_Creator");
            this.Property(t => t.Users_ID_LastChanger).HasColumnName("Users_ID_LastChanger");
            this.Property(t => t.Users_ID_Owner).HasColumnName("Users_ID_Owner");
            this.Property(t => t.CreateDateTime).HasColumnName("CreateDateTime");
            this.Property(t => t.LastChangeDateTime).HasColumnName("LastChangeDateTime");
            this.Property(t => t.CreatorIP).HasColumnName("CreatorIP");
            this.Property(t => t.LastChangerIP).HasColumnName("LastChangerIP");
            // No length limit is set for the logo and text columns, so EF validation accepts any
            // length and only the database column type bounds them.
            this.Property(t => t.LoginPageLogo).HasColumnName("LoginPageLogo");
            this.Property(t => t.LoginPageText).HasColumnName("LoginPageText");
            this.Property(t => t.InternalPageLogo).HasColumnName("InternalPageLogo");
            this.Property(t => t.LoginPageCopyright).HasColumnName("LoginPageCopyright");
            this.Property(t => t.InternalPageTitle).HasColumnName("InternalPageTitle");
            this.Property(t => t.InternalPageCopyright).HasColumnName("InternalPageCopyright");
            this.Property(t => t.LoginPageTitle).HasColumnName("LoginPageTitle");
            this.Property(t => t.ContactUs).HasColumnName("ContactUs");
            this.Property(t => t.AccountInfo).HasColumnName("AccountInfo");
            this.Property(t => t.AboutUs).HasColumnName("AboutUs");
            this.Property(t => t.ChargeTariff).HasColumnName("ChargeTariff");
            this.Property(t => t.LineTariff).HasColumnName("LineTariff");
            this.Property(t => t.PanelTariff).HasColumnName("PanelTariff");
            this.Property(t => t.ResellerTariff).HasColumnName("ResellerTariff");
            this.Property(t => t.DedicatedTariff).HasColumnName("DedicatedTariff");
            this.Property(t => t.CodeSymbolTrust).HasColumnName("CodeSymbolTrust");
            // RedirectUrl and AllowSubsetLogin are stored as set; the mapping attaches no
            // behaviour to them.
            this.Property(t => t.RedirectUrl).HasColumnName("RedirectUrl");
            this.Property(t => t.AllowSubsetLogin).HasColumnName("AllowSubsetLogin");
            this.Property(t => t.CodeSymbolMedia).HasColumnName("CodeSymbolMedia");
            this.Property(t => t.FooterText).HasColumnName("FooterText");
            this.Property(t => t.BanksLogo).HasColumnName("BanksLogo");

            // Relationships
            this.HasRequired(t => t.Creator)
                .WithMany(t => t.CreatorDomains)
                .HasForeignKey(d => d.Users_ID_Creator);
            this.HasRequired(t => t.LastChanger)
                .WithMany(t => t.LastChangerDomains)
                .HasForeignKey(d => d.Users_ID_LastChanger);
            // Owner is a third link to the user table, apart from Creator and LastChanger. Each
            // link is paired with its own collection, and every domain must have an existing
            // owner.
            this.HasRequired(t => t.Owner)
                .WithMany(t => t.OwnerDomains)
                .HasForeignKey(d => d.Users_ID_Owner);
        }
    }
}
