/*
 * Tells Entity Framework how the User entity is stored in the Users table. It sets the key, which
 * text fields are required and how long they may be, and an explicit column name for each mapped
 * property. It also links a user to its login account, location options, products and other users.
 * Most links are optional, so their foreign keys may be null, but the login account link is
 * required. Three links point back into the Users table itself, recording a user's creator, last
 * changer and parent.
 */
using System.Data.Entity.ModelConfiguration;
using SMSPanel.Domain.Models;

namespace SMSPanel.Domain.Models.Mapping
{
    public class UserMap : EntityTypeConfiguration<User>
    {
        public UserMap()
        {
            //PrimaryKey
            HasKey(t => t.ID);

            //Properties
            Property(t => t.FirstName).IsRequired().HasMaxLength(100);
            // Required text properties become non-null columns, and Entity Framework validation
            // rejects longer values on save; for example, a 101-character last name fails the 100
            // limit.
            Property(t => t.LastName).IsRequired().HasMaxLength(100);
            Property(t => t.Tel).IsRequired().HasMaxLength(50);
            Property(t => t.Address).IsRequired().HasMaxLength(1000);
            Property(t => t.ZipCode).IsRequired().HasMaxLength(40);
            // Fax has a length limit but no IsRequired, so it is the one contact field that may be
            // left null.
            Property(t => t.Fax).HasMaxLength(50);
            // These two calls add no constraint by themselves; the column mapping block below sets
            // their column names.
            Property(t => t.TopParentUserId);
            Property(t => t.CreatorCode);
            // SSN is capped at 10 characters, so an 11-character value fails validation before it
            // reaches the database.
            Property(t => t.SSN).IsRequired().HasMaxLength(10);
            Property(t => t.Company).IsRequired().HasMaxLength(100);
            Property(t => t.CreatorIP).IsRequired().HasMaxLength(15);
            Property(t => t.LastChangerIP).IsRequired().HasMaxLength(15);
            // Marked required so the column cannot hold null.
            Property(t => t.AllowSimcardForLessThanMin).IsRequired();
            
            //Mappings
            ToTable("Users");
            // Each column name equals its property name, so if a property is renamed only in code
            // it still maps to the same column.
            Property(t => t.ID).HasColumnName("ID");
            Property(t => t.CreatorCode).HasColumnName("CreatorCode");
            // Users_ID is the foreign key of the Parent link set at the end of the constructor.
            // TopParentUserId, further down, has no relationship here and is stored as a plain
            // value.
            Property(t => t.Users_ID).HasColumnName("Users_ID");
            Property(t => t.UserType).HasColumnName("UserType");
            Property(t => t.SubSystemType).HasColumnName("SubSystemType");
            Property(t => t.aspnet_Users_ID).HasColumnName("aspnet_Users_ID");
            Property(t => t.Products_ID_Template).HasColumnName("Products_ID_Template");
            Property(t => t.Products_ID_Data).HasColumnName("Products_ID_Data");
            Property(t => t.DynamicOptions_ID_States).HasColumnName("DynamicOptions_ID_States");
            Property(t => t.DynamicOptions_ID_Cities).HasColumnName("DynamicOptions_ID_Cities");
            Property(t => t.FirstName).HasColumnName("FirstName");
            Property(t => t.LastName).HasColumnName("LastName");
            Property(t => t.SpecialType).HasColumnName("SpecialType");
            Property(t => t.Tel).HasColumnName("Tel");
            Property(t => t.Address).HasColumnName("Address");
            Property(t => t.ZipCode).HasColumnName("ZipCode");
            Property(t => t.Fax).HasColumnName("Fax");
            Property(t => t.SSN).HasColumnName("SSN");
            Property(t => t.TopParentUserId).HasColumnName("TopParentUserId");
            Property(t => t.UserBanksAccess).HasColumnName("UserBanksAccess");
            Property(t => t.Status).HasColumnName("Status");
            Property(t => t.Company).HasColumnName("Company");
            Property(t => t.Users_ID_Creator).HasColumnName("Users_ID_Creator");
            Property(t => t.Users_ID_LastChanger).HasColumnName("Users_ID_LastChanger");
            Property(t => t.CreateDateTime).HasColumnName("CreateDateTime");
            Property(t => t.LastChangeDateTime).HasColumnName("LastChangeDateTime");
            Property(t => t.CreatorIP).HasColumnName("CreatorIP");
            Property(t => t.LastChangerIP).HasColumnName("LastChangerIP");
            Property(t => t.Desc).HasColumnName("Desc");
            Property(t => t.Infractions).HasColumnName("Infractions");
            Property(t => t.ExpireDateTime).HasColumnName("ExpireDateTime");
            Property(t => t.FindMethod).HasColumnName("FindMethod");
            Property(t => t.OfficialInvoice).HasColumnName("OfficialInvoice");
            Property(t => t.UseForDemo).HasColumnName("UseForDemo");
            Property(t => t.ActiveTheme).HasColumnName("ActiveTheme");
            Property(t => t.PanelOrderId).HasColumnName("PanelOrderId");
            Property(t => t.DefaultItemsPerPage).HasColumnName("DefaultItemsPerPage");
            Property(t => t.MembershipType).HasColumnName("MembershipType");
            Property(t => t.Gender).HasColumnName("Gender");
            Property(t => t.FatherName).HasColumnName("FatherName");
            Property(t => t.BirthDate).HasColumnName("BirthDate");
            Property(t => t.CertificateNo).HasColumnName("CertificateNo");
            Property(t => t.BirthPlace).HasColumnName("BirthPlace");
            Property(t => t.CompanyType).HasColumnName("CompanyType");
            Property(t => t.CompanyIdentificationNo).HasColumnName("CompanyIdentificationNo");
            Property(t => t.CompanyRegisterNumber).HasColumnName("CompanyRegisterNumber");
            Property(t => t.AutoConfirmMessage).HasColumnName("AutoConfirmMessage");
            Property(t => t.DisableCheckFilteredWords).HasColumnName("DisableCheckFilteredWords");
            Property(t => t.CompanyEconomicCode).HasColumnName("CompanyEconomicCode");
            Property(t => t.CompanyRegisterDate).HasColumnName("CompanyRegisterDate");
            Property(t => t.AllowSimcardForLessThanMin).HasColumnName("AllowSimcardForLessThanMin");

            // Relationships
            HasRequired(t => t.aspnet_User)
                .WithMany(t => t.Users)
                .HasForeignKey(d => d.aspnet_Users_ID);
            // State and city are two separate optional links, each with its own foreign key and
            // inverse collection, and either may be null.
            HasOptional(t => t.LocationState)
                .WithMany(t => t.UserStates)
                .HasForeignKey(d => d.DynamicOptions_ID_States);
            HasOptional(t => t.LocationCity)
                .WithMany(t => t.UserCities)
                .HasForeignKey(d => d.DynamicOptions_ID_Cities);
            // The product links are optional, so a user with no data or template product keeps
            // null keys.
            HasOptional(t => t.ProductData)
                .WithMany(t => t.ProductDataUsers)
                .HasForeignKey(d => d.Products_ID_Data);
            HasOptional(t => t.ProductTemplate)
                .WithMany(t => t.ProductTemplateUsers)
                .HasForeignKey(d => d.Products_ID_Template);
            // Creator, LastChanger and Parent are self-references into Users; because they are
            // optional, a root user can exist with none of them set.
            HasOptional(t => t.Creator)
                .WithMany(t => t.Creators)
                .HasForeignKey(d => d.Users_ID_Creator);
            HasOptional(t => t.LastChanger)
                .WithMany(t => t.LastChangers)
                .HasForeignKey(d => d.Users_ID_LastChanger);
            // On any user, the inverse collection named Parents holds the users whose Users_ID
            // points at that user.
            HasOptional(t => t.Parent)
                .WithMany(t => t.Parents)
                .HasForeignKey(d => d.Users_ID);

        }
    }
}
