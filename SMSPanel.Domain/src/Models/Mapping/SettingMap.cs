/*
 * Maps Setting definitions to the Settings table, with required Section, Key and Title strings and
 * an optional Desc of up to 255 characters.
 */
using SMSPanel.Domain.Enums;
using System.Data.Entity.ModelConfiguration;

namespace SMSPanel.Domain.Models.Mapping
{
    public class SettingMap : EntityTypeConfiguration<Setting>
    {
        public SettingMap()
        {
            // Primary Key
            HasKey(t => t.ID);

            // Properties
            Property(t => t.Section)
                .IsRequired()
                .HasMaxLength(50);

            Property(t => t.Key)
                .IsRequired()
                .HasMaxLength(50);

            Property(t => t.Title)
                .IsRequired()
                .HasMaxLength(100);

            Property(t => t.Desc)
                .HasMaxLength(255);

            // Table & Column Mappings
            ToTable("Settings");
            // No relationship is declared in this map. The link to per-user values is configured
            // from the SettingValue side, which fills the SettingValues collection on Setting.
            Property(t => t.ID).HasColumnName("ID");
            Property(t => t.Section).HasColumnName("Section");
            Property(t => t.Key).HasColumnName("Key");
            Property(t => t.Type).HasColumnName("Type");
            Property(t => t.Title).HasColumnName("Title");
            Property(t => t.Desc).HasColumnName("Desc");
        }
    }
}
