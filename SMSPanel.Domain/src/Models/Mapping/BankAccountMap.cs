/*
 * Tells Entity Framework how BankAccount rows map to the BankAccounts table: the key, required IP
 * columns, one column per property and required links to the creating and last-changing users. The
 * card, account, gateway and login fields are plain columns. EF stores them exactly as set and
 * adds no checks of its own.
 */
using System.Data.Entity.ModelConfiguration;

namespace SMSPanel.Domain.Models.Mapping
{
    /// <summary>
    /// Maps the bank accounts and gateways that payments are made into.
    /// </summary>
    public class BankAccountMap : EntityTypeConfiguration<BankAccount>
    {
        public BankAccountMap()
        {
            // Primary Key
            this.HasKey(t => t.ID);

            // Properties
            this.Property(t => t.CreatorIP)
                .IsRequired()
                .HasMaxLength(15);

            // A null or an IP text over 15 characters, such as a full IPv6 address, fails
            // validation at SaveChanges.
            this.Property(t => t.LastChangerIP)
                .IsRequired()
                .HasMaxLength(15);

            // Table & Column Mappings
            this.ToTable("BankAccounts");
            this.Property(t => t.ID).HasColumnName("ID");
            this.Property(t => t.CorporateAccount).HasColumnName("CorporateAccount");
            this.Property(t => t.BankName).HasColumnName("BankName");
            this.Property(t => t.CardNumber).HasColumnName("CardNumber");
            this.Property(t => t.AccountPaymentMethod).HasColumnName("AccountPaymentMethod");
            this.Property(t => t.AccountNumber).HasColumnName("AccountNumber");
            this.Property(t => t.AccountOwner).HasColumnName("AccountOwner");
            this.Property(t => t.Sheba).HasColumnName("Sheba");
            this.Property(t => t.CustomerCode).HasColumnName("CustomerCode");
            this.Property(t => t.UserName).HasColumnName("UserName");
            this.Property(t => t.Password).HasColumnName("Password");
            this.Property(t => t.Gateway).HasColumnName("Gateway");
            // IsActive is stored as given. The mapping applies no filter, so inactive accounts
            // still come back from queries unless a caller filters them.
            this.Property(t => t.IsActive).HasColumnName("IsActive");
            this.Property(t => t.Users_ID_Creator).HasColumnName("Users_ID_Creator");
            this.Property(t => t.Users_ID_LastChanger).HasColumnName("Users_ID_LastChanger");
            this.Property(t => t.CreateDateTime).HasColumnName("CreateDateTime");
            this.Property(t => t.LastChangeDateTime).HasColumnName("LastChangeDateTime");
            this.Property(t => t.CreatorIP).HasColumnName("CreatorIP");
            this.Property(t => t.LastChangerIP).HasColumnName("LastChangerIP");

            // Relationships
            this.HasRequired(t => t.Creator)
                .WithMany(t => t.CreatorBankAccounts)
                .HasForeignKey(d => d.Users_ID_Creator);
            // Both keys point at the user table, so each link is paired with its own collection
            // and EF keeps the two roles apart.
            this.HasRequired(t => t.LastChanger)
                .WithMany(t => t.LastChangerBankAccounts)
                .HasForeignKey(d => d.Users_ID_LastChanger);
        }
    }
}
