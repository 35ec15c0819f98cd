/*
 * Maps SettingValue rows to the SettingValues table; each row joins one stored value to one
 * Setting and one owning user, and both links are required.
 */
using SMSPanel.Domain.Enums;
using System.Data.Entity.ModelConfiguration;

namespace SMSPanel.Domain.Models.Mapping
{
    public class SettingValueMap : EntityTypeConfiguration<SettingValue>
    {
        public SettingValueMap()
        {
            // Primary Key
            HasKey(t => t.ID);

            // Properties
            Property(t => t.Value)
                .IsRequired()
                .HasMaxLength(4000);

            // Table & Column Mappings
            ToTable("SettingValues");
            Property(t => t.ID).HasColumnName("ID");
            Property(t => t.Users_ID).HasColumnName("Users_ID");
            Property(t => t.Settings_ID).HasColumnName("Settings_ID");
            // Value is a single required string whatever the setting's Type, so every setting
            // value is stored as text of at most 4000 characters, and longer input fails
            // validation on save.
            Property(t => t.Value).HasColumnName("Value");

            // Relationships
            HasRequired(t => t.Owner)
                .WithMany(t => t.OwnerSettingValues)
                .HasForeignKey(d => d.Users_ID);
            HasRequired(t => t.Setting)
                .WithMany(t => t.SettingValues)
                .HasForeignKey(d => d.Settings_ID);
        }
    }
}
