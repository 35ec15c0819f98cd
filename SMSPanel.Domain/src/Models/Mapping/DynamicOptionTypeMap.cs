/*
 * Maps DynamicOptionType onto DynamicOptionTypes, with a nullable self-reference through
 * DynamicOptionTypes_ID so that types nest as Parent and Children; a null key marks a top-level
 * type, and the table carries no creator, changer or IP columns.
 */
using System.Data.Entity.ModelConfiguration;

namespace SMSPanel.Domain.Models.Mapping
{
    /// <summary>
    /// Maps the types of dynamic options (states, cities, ...), which form a tree.
    /// </summary>
    public class DynamicOptionTypeMap : EntityTypeConfiguration<DynamicOptionType>
    {
        public DynamicOptionTypeMap()
        {
            // Primary Key
            this.HasKey(t => t.ID);

            // Table & Column Mappings
            this.ToTable("DynamicOptionTypes");
            this.Property(t => t.ID).HasColumnName("ID");
            this.Property(t => t.Title).HasColumnName("Title");
            this.Property(t => t.DynamicOptionTypes_ID).HasColumnName("DynamicOptionTypes_ID");
            this.Property(t => t.IsReadOnly).HasColumnName("IsReadOnly");
            this.Property(t => t.IsVisible).HasColumnName("IsVisible");
            // Min and Max are plain columns, and the mapping sets no range or order between them,
            // so a Min greater than Max is stored as given.
            this.Property(t => t.Min).HasColumnName("Min");
            this.Property(t => t.Max).HasColumnName("Max");

            // Relationships
            this.HasOptional(t => t.Parent)
                .WithMany(t => t.Children)
                .HasForeignKey(d => d.DynamicOptionTypes_ID);
        }
    }
}
