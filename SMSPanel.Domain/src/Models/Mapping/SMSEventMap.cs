/*
 * Configures SMSEvent for the SMSEvents table: the key, required 15-character IP columns and
 * explicit column names. It also sets three required relationships: one to the sending line and
 * two to Users, for the creator and the last changer.
 */
using System.Data.Entity.ModelConfiguration;

namespace SMSPanel.Domain.Models.Mapping
{
    /// <summary>
    /// Maps event messages (birthdays and other phone book dates) sent from a sender line.
    /// </summary>
    public class SMSEventMap : EntityTypeConfiguration<SMSEvent>
    {
        public SMSEventMap()
        {
            // Primary Key
            this.HasKey(t => t.ID);

            // Properties
            this.Property(t => t.CreatorIP)
                .IsRequired()
                .HasMaxLength(15);

            // The 15-character IP limit fits dotted IPv4 text at most, and a null IP fails
            // validation.
            this.Property(t => t.LastChangerIP)
                .IsRequired()
                .HasMaxLength(15);

            // Table & Column Mappings
            this.ToTable("SMSEvents");
            this.Property(t => t.ID).HasColumnName("ID");
            this.Property(t => t.Title).HasColumnName("Title");
            // SMSLines_ID is the event's required sender line and is the key of the SenderLine
            // relationship below.
            this.Property(t => t.SMSLines_ID).HasColumnName("SMSLines_ID");
            this.Property(t => t.Content).HasColumnName("Content");
            this.Property(t => t.StereotypeContent).HasColumnName("StereotypeContent");
            this.Property(t => t.SendTime).HasColumnName("SendTime");
            this.Property(t => t.EventType).HasColumnName("EventType");
            this.Property(t => t.BeforeDueDateDays).HasColumnName("BeforeDueDateDays");
            this.Property(t => t.IsActive).HasColumnName("IsActive");
            this.Property(t => t.Users_ID_Creator).HasColumnName("Users_ID_Creator");
            this.Property(t => t.Users_ID_LastChanger).HasColumnName("Users_ID_LastChanger");
            this.Property(t => t.CreateDateTime).HasColumnName("CreateDateTime");
            this.Property(t => t.LastChangeDateTime).HasColumnName("LastChangeDateTime");
            this.Property(t => t.CreatorIP).HasColumnName("CreatorIP");
            this.Property(t => t.LastChangerIP).HasColumnName("LastChangerIP");

            // Relationships
            this.HasRequired(t => t.SenderLine)
                .WithMany(t => t.SMSEvents)
                .HasForeignKey(d => d.SMSLines_ID);
            // Creator and LastChanger both point at Users, so each names its own key and its own
            // collection on User. Without HasForeignKey, EF would add separate key columns of its
            // own.
            this.HasRequired(t => t.Creator)
                .WithMany(t => t.CreatorSMSEvents)
                .HasForeignKey(d => d.Users_ID_Creator);
            // LastChanger is required as well, so Users_ID_LastChanger must name an existing user
            // even on the first save.
            this.HasRequired(t => t.LastChanger)
                .WithMany(t => t.LastChangerSMSEvents)
                .HasForeignKey(d => d.Users_ID_LastChanger);
        }
    }
}
