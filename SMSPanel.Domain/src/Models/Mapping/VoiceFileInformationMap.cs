/*
 * Maps VoiceFileInformation to the VoiceFileInformation table, keyed by ID. VoiceID and
 * Description hold up to 500 characters and VoiceName up to 100, and none of them is required.
 */
using System.Data.Entity.ModelConfiguration;

namespace SMSPanel.Domain.Models.Mapping
{
    public class VoiceFileInformationMap : EntityTypeConfiguration<VoiceFileInformation>
    {
        public VoiceFileInformationMap()
        {
            // Primary Key
            this.HasKey(t => t.ID);

            // Properties
            this.Property(t => t.VoiceID)
                .HasMaxLength(500);

            this.Property(t => t.VoiceName)
                .HasMaxLength(100);

            this.Property(t => t.Description)
                .HasMaxLength(500);

            // Table & Column Mappings
            this.ToTable("VoiceFileInformation");

            this.Property(t => t.ID).HasColumnName("ID");
            this.Property(t => t.VoiceID).HasColumnName("VoiceID");
            this.Property(t => t.VoiceName).HasColumnName("VoiceName");
            this.Property(t => t.Description).HasColumnName("Description");
            // Duration, VoiceStatus and VoiceExtension get no size or required settings, so their
            // property types alone decide their columns.
            this.Property(t => t.Duration).HasColumnName("Duration");
            this.Property(t => t.VoiceStatus).HasColumnName("VoiceStatus");
            // The property is spelled Users_Id_Creator while the column is Users_ID_Creator, so
            // SQL written by hand must use the column spelling.
            this.Property(t => t.Users_Id_Creator).HasColumnName("Users_ID_Creator");
            this.Property(t => t.VoiceExtension).HasColumnName("VoiceExtension");
        }
    }
}
