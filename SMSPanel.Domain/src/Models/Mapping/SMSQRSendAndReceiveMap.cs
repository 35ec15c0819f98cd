/*
 * Maps SMSQRSendAndReceive to the SMSQRSendAndRecive table. Each entry stores its user, its SMS
 * line and a direction. It must reference an SMS line, and it appears in that line's
 * SMSQRSendAndRecives collection.
 */
using System.Data.Entity.ModelConfiguration;
using SMSPanel.Domain.Enums;

namespace SMSPanel.Domain.Models.Mapping
{
    public class SMSQRSendAndReceiveMap : EntityTypeConfiguration<SMSQRSendAndReceive>
    {
        public SMSQRSendAndReceiveMap()
        {
            // Primary Key
            HasKey(t => t.ID);

            // Table & Column Mappings
            ToTable("SMSQRSendAndRecive");
            Property(t => t.ID).HasColumnName("Id");
            Property(t => t.UserId).HasColumnName("UserId");
            Property(t => t.SmsLines_Id).HasColumnName("SmsLines_Id");
            // The property sMSQRDirectionType is stored in a column named DirectionType.
            Property(t => t.sMSQRDirectionType).HasColumnName("DirectionType");

            // Relationships
            this.HasRequired(t => t.SMSLine)
                .WithMany(t => t.SMSQRSendAndRecives)
                .HasForeignKey(d => d.SmsLines_Id);
        }
    }
}
