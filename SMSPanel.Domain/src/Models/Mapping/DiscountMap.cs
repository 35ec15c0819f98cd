/*
 * Maps Discount to the Discount table with Id as the key. Title and Code are required and
 * length-limited, and other properties keep EF conventions.
 */
using System.Data.Entity.ModelConfiguration;

namespace SMSPanel.Domain.Models.Mapping
{
    public class DiscountMap : EntityTypeConfiguration<Discount>
    {
        public DiscountMap()
        {
            // Primary Key
            this.HasKey(t => t.Id);

            // Properties
            this.Property(t => t.Title)
                .IsRequired()
                .HasMaxLength(100);

            // Because Code is required with a 20-character limit, EF validation rejects a null or
            // longer Code on save.
            this.Property(t => t.Code)
                .IsRequired()
                .HasMaxLength(20);

            // Table & Column Mappings
            this.ToTable("Discount");
        }
    }
}
