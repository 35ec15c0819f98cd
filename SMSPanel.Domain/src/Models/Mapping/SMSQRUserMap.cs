/*
 * Maps SMSQRUser to the SMSQRUsers table, with optional text and settings, a temporary reply,
 * trial and completion flags, and the creator's mobile. Each row must reference a phone book group
 * plus a sender and a receiver. Sender and receiver each have their own foreign key and their own
 * inverse collection, SMSQRSenderUsers and SMSQRReceiverUsers.
 */
using System.Data.Entity.ModelConfiguration;

namespace SMSPanel.Domain.Models.Mapping
{
    public class SMSQRUserMap : EntityTypeConfiguration<SMSQRUser>
    {
        public SMSQRUserMap()
        {
            // Primary Key
            HasKey(t => t.ID);

            // Properties
            Property(t => t.Text)
                .HasMaxLength(100);

            Property(t => t.Settings)
                .HasMaxLength(4000);

            // Table & Column Mappings
            ToTable("SMSQRUsers");
            Property(t => t.ID).HasColumnName("Id");
            Property(t => t.PhoneBookGroupsId).HasColumnName("PhoneBookGroupsId");
            // Here property and column names differ: SMSQRSend_Id goes to SMSQRSender_Id, and
            // UserCreatorMobile below goes to UserCreator.
            Property(t => t.SMSQRSend_Id).HasColumnName("SMSQRSender_Id");
            Property(t => t.SMSQRReceiver_Id).HasColumnName("SMSQRReceiver_Id");
            Property(t => t.Settings).HasColumnName("Settings");
            Property(t => t.Text).HasColumnName("Text");
            Property(t => t.TempReplyMessage).HasColumnName("TempReplyMessage");
            Property(t => t.IsTrial).HasColumnName("IsTrial");
            Property(t => t.UserCreatorMobile).HasColumnName("UserCreator");
            Property(t => t.IsCompleted).HasColumnName("IsCompleted");

            // Relationships
            this.HasRequired(t => t.PhoneBookGroup)
                .WithMany(t => t.SMSQRUsers)
                .HasForeignKey(d => d.PhoneBookGroupsId);
            this.HasRequired(t => t.SMSQRSender)
                .WithMany(t => t.SMSQRSenderUsers)
                .HasForeignKey(d => d.SMSQRSend_Id);
            // The receiver link is required, like the sender link, so a row cannot be saved unless
            // both IDs refer to existing entries.
            this.HasRequired(t => t.SMSQRReceiver)
                .WithMany(t => t.SMSQRReceiverUsers)
                .HasForeignKey(d => d.SMSQRReceiver_Id);

        }
    }
}
