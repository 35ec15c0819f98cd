/*
 * Maps NoneCapitalPrefixes to the NoneCapitalPrefixes table, keyed by ID, with a required Prefix
 * column of at most 20 characters; both columns keep their property names.
 */
using System.Data.Entity.ModelConfiguration;

namespace SMSPanel.Domain.Models.Mapping
{
    public class NoneCapitalPrefixesMap : EntityTypeConfiguration<NoneCapitalPrefixes>
    {
        public NoneCapitalPrefixesMap()
        {
            // Primary Key
            this.HasKey(t => t.ID);

            // Properties
            this.Property(t => t.Prefix)
                .IsRequired()
                .HasMaxLength(20);

            // Table & Column Mappings
            this.ToTable("NoneCapitalPrefixes");

            this.Property(t => t.ID).HasColumnName("ID");
            this.Property(t => t.Prefix).HasColumnName("Prefix");
        }
    }
}
