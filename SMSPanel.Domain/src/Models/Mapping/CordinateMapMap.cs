/*
 * Maps CordinateMap to the CordinateMap table, keyed by Id, and stores Lat and Lng as required
 * text of at most 50 characters each.
 */
using System.Data.Entity.ModelConfiguration;

namespace SMSPanel.Domain.Models.Mapping
{
    public class CordinateMapMap : EntityTypeConfiguration<CordinateMap>
    {
        public CordinateMapMap()
        {
            // Primary Key
            this.HasKey(t => t.Id);

            // Properties
            this.Property(t => t.Lat)
                .IsRequired()
                .HasMaxLength(50);

            // Lng has the same rules as Lat: IsRequired makes the column non-nullable in the
            // model.
            this.Property(t => t.Lng)
                .IsRequired()
                .HasMaxLength(50);

            // Table & Column Mappings
            this.ToTable("CordinateMap");

            this.Property(t => t.Id).HasColumnName("Id");
            this.Property(t => t.Lat).HasColumnName("Lat");
            this.Property(t => t.Lng).HasColumnName("Lng");
        }
    }
}
