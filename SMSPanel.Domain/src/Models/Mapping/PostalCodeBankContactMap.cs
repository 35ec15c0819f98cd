/*
 * Maps PostalCodeBankContact to the PostalCodeBankContacts table, with ID as the key and each
 * property bound by name. No lengths, required flags or relationships are set, so those follow
 * EF's conventions.
 */
using System.Data.Entity.ModelConfiguration;

namespace SMSPanel.Domain.Models.Mapping
{
    /// <summary>
    /// Maps the postal-code number bank rows.
    /// </summary>
    public class PostalCodeBankContactMap : EntityTypeConfiguration<PostalCodeBankContact>
    {
        public PostalCodeBankContactMap()
        {
            // Primary Key
            this.HasKey(t => t.ID);

            // Table & Column Mappings
            this.ToTable("PostalCodeBankContacts");
            // Column names are fixed explicitly, so renaming a property doesn't change the column
            // it reads.
            this.Property(t => t.ID).HasColumnName("ID");
            this.Property(t => t.Title).HasColumnName("Title");
            this.Property(t => t.City).HasColumnName("City");
            this.Property(t => t.Operator).HasColumnName("Operator");
            this.Property(t => t.IsActive).HasColumnName("IsActive");
            this.Property(t => t.IsSpecialBankContact).HasColumnName("IsSpecialBankContact");
            this.Property(t => t.HasAgeAndSex).HasColumnName("HasAgeAndSex");
        }
    }
}
