/*
 * Configures how Entity Framework stores BedehkaranInformation: ID is the key and is read from the
 * Id column of the BedehkaranInformation table, and Username is capped at 250 characters.
 */
using System.Data.Entity.ModelConfiguration;

namespace SMSPanel.Domain.Models.Mapping
{
    public class BedehkaranInformationMap : EntityTypeConfiguration<BedehkaranInformation>
    {
        public BedehkaranInformationMap()
        {
            // Primary Key
            this.HasKey(t => t.ID);

            // Properties
            this.Property(t => t.Username)
                .HasMaxLength(250);


            // Table & Column Mappings
            this.ToTable("BedehkaranInformation");

            this.Property(t => t.ID).HasColumnName("Id");

        }
    }
}
