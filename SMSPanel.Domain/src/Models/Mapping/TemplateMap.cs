/*
 * Configures Template against the Template table with key ID, two optional patterns of up to 4000
 * characters, required IsActive and Type, and an optional ValidToDate.
 */
using System.Data.Entity.ModelConfiguration;

namespace SMSPanel.Domain.Models.Mapping
{
    public class TemplateMap : EntityTypeConfiguration<Template>
    {
        public TemplateMap()
        {
            // No HasColumnName calls are made, so every column takes its property's name.
            HasKey(t => t.ID);
            Property(t => t.Pattern)
                .IsOptional()
                .HasMaxLength(4000);

            Property(t => t.ShortPattern)
                .IsOptional()
                .HasMaxLength(4000);
            Property(t => t.IsActive)
                 .IsRequired();
            Property(t => t.Type)
                .IsRequired();
            Property(t => t.ValidToDate)
                .IsOptional();

            //Table Mapping
            ToTable("Template");

        }
    }
}
