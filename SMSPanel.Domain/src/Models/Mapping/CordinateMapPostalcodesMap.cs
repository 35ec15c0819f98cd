/*
 * Maps CordinateMapPostalcodes to the CordinateMapPostalcodes table and links each row to one
 * PostalCodeBankContacts parent. The three count columns and Postalcode are required, and
 * Postalcode holds at most 10 characters. On the parent side the relationship is exposed as the
 * Postalcodes collection, so loading a parent's Postalcodes goes through PostalCodeBankContactsId.
 */
using System.Data.Entity.ModelConfiguration;

namespace SMSPanel.Domain.Models.Mapping
{
    public class CordinateMapPostalcodesMap : EntityTypeConfiguration<CordinateMapPostalcodes>
    {
        public CordinateMapPostalcodesMap()
        {
            // Primary Key
            this.HasKey(t => t.Id);

            // Properties
            this.Property(t => t.MciCount)
                .IsRequired();

            this.Property(t => t.MtnCount)
                .IsRequired();

            this.Property(t => t.RightelCount)
                .IsRequired();

            this.Property(t => t.Postalcode)
                .IsRequired()
                .HasMaxLength(10);

            // Table & Column Mappings
            this.ToTable("CordinateMapPostalcodes");

            this.Property(t => t.Id).HasColumnName("Id");
            this.Property(t => t.MciCount).HasColumnName("MciCount");
            this.Property(t => t.MtnCount).HasColumnName("MtnCount");
            this.Property(t => t.RightelCount).HasColumnName("RightelCount");
            this.Property(t => t.Postalcode).HasColumnName("Postalcode");
            // Because the relationship below uses HasRequired, every row must reference a
            // PostalCodeBankContacts parent through this column when it is saved.
            this.Property(t => t.PostalCodeBankContactsId).HasColumnName("PostalCodeBankContactsId");

            // Relationships
            this.HasRequired(t => t.PostalCodeBankContacts)
                .WithMany(t => t.Postalcodes)
                .HasForeignKey(d => d.PostalCodeBankContactsId);

        }
    }
}
