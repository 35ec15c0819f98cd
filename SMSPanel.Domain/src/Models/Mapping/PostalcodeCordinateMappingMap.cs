/*
 * Maps PostalcodeCordinateMapping as a join row. Each row points at one Postalcodes row through
 * PostalcodeId and at one CordinateMap row through CordinateId. Both parents list these rows in
 * their PostalcodeCordinateMapping collections.
 */
using System.Data.Entity.ModelConfiguration;

namespace SMSPanel.Domain.Models.Mapping
{
    public class PostalcodeCordinateMappingMap : EntityTypeConfiguration<PostalcodeCordinateMapping>
    {
        public PostalcodeCordinateMappingMap()
        {
            // Primary Key
            this.HasKey(t => t.Id);

            // Table & Column Mappings
            this.ToTable("PostalcodeCordinateMapping");

            this.Property(t => t.Id).HasColumnName("Id");
            this.Property(t => t.PostalcodeId).HasColumnName("PostalcodeId");
            this.Property(t => t.CordinateId).HasColumnName("CordinateId");

            // Relationships
            this.HasRequired(t => t.Postalcodes)
                .WithMany(t => t.PostalcodeCordinateMapping)
                .HasForeignKey(d => d.PostalcodeId);

            // Both relationships are required, so a mapping row cannot be saved unless it refers
            // to both a postal code row and a CordinateMap row.
            this.HasRequired(t => t.CordinateMap)
                .WithMany(t => t.PostalcodeCordinateMapping)
                .HasForeignKey(d => d.CordinateId);

        }
    }
}
