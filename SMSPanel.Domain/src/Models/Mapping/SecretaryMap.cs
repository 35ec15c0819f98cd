/*
 * Configures Secretary for the Secretaries table: the key, required 15-character IP columns, an
 * optional receiver-line key, explicit column names and five relationships. The sender and
 * receiver lines both point at SMSLines, and the creator and last changer both point at Users, so
 * each pair gets separate keys and separate inverse collections. Only the sender line, creator and
 * last changer are required.
 */
using System.Data.Entity.ModelConfiguration;

namespace SMSPanel.Domain.Models.Mapping
{
    /// <summary>
    /// Maps secretaries (auto-replies on a receiver line), with the optional phone book group
    /// that senders are saved into.
    /// </summary>
    public class SecretaryMap : EntityTypeConfiguration<Secretary>
    {
        public SecretaryMap()
        {
            // Primary Key
            this.HasKey(t => t.ID);

            // Properties
            this.Property(t => t.CreatorIP)
                .IsRequired()
                .HasMaxLength(15);

            this.Property(t => t.LastChangerIP)
                .IsRequired()
                .HasMaxLength(15);

            // The receiver line is optional in the table. The form's [Required] would otherwise
            // make EF treat the nullable key as required.
            this.Property(t => t.SMSLines_ID_Receiver)
                .IsOptional();

            // Table & Column Mappings
            this.ToTable("Secretaries");
            this.Property(t => t.ID).HasColumnName("ID");
            this.Property(t => t.Title).HasColumnName("Title");
            this.Property(t => t.SMSLines_ID_Sender).HasColumnName("SMSLines_ID_Sender");
            this.Property(t => t.SMSLines_ID_Receiver).HasColumnName("SMSLines_ID_Receiver");
            this.Property(t => t.Content).HasColumnName("Content");
            this.Property(t => t.StartDateTime).HasColumnName("StartDateTime");
            this.Property(t => t.EndDateTime).HasColumnName("EndDateTime");
            this.Property(t => t.IsActive).HasColumnName("IsActive");
            // SenderAddToPhoneBook and PhoneBookGroups_ID are separate columns, and nothing in
            // this mapping requires a group when the flag is set.
            this.Property(t => t.SenderAddToPhoneBook).HasColumnName("SenderAddToPhoneBook");
            this.Property(t => t.PhoneBookGroups_ID).HasColumnName("PhoneBookGroups_ID");
            this.Property(t => t.Users_ID_Creator).HasColumnName("Users_ID_Creator");
            this.Property(t => t.Users_ID_LastChanger).HasColumnName("Users_ID_LastChanger");
            this.Property(t => t.CreateDateTime).HasColumnName("CreateDateTime");
            this.Property(t => t.LastChangeDateTime).HasColumnName("LastChangeDateTime");
            this.Property(t => t.CreatorIP).HasColumnName("CreatorIP");
            this.Property(t => t.LastChangerIP).HasColumnName("LastChangerIP");

            // Relationships
            this.HasRequired(t => t.SenderLine)
                .WithMany(t => t.SenderSecretaries)
                .HasForeignKey(d => d.SMSLines_ID_Sender);
            // ReceiverLine is optional to match the IsOptional key above, so a null
            // SMSLines_ID_Receiver loads ReceiverLine as null.
            this.HasOptional(t => t.ReceiverLine)
                .WithMany(t => t.ReceiverSecretaries)
                .HasForeignKey(d => d.SMSLines_ID_Receiver);
            // Creator and LastChanger are required, so both user IDs must name existing users
            // before the row is saved.
            this.HasRequired(t => t.Creator)
                .WithMany(t => t.CreatorSecretaries)
                .HasForeignKey(d => d.Users_ID_Creator);
            this.HasRequired(t => t.LastChanger)
                .WithMany(t => t.LastChangerSecretaries)
                .HasForeignKey(d => d.Users_ID_LastChanger);
            // The phone book group is optional: a null PhoneBookGroups_ID means no group, and the
            // inverse collection is PhoneBookGroup.Secretaries.
            this.HasOptional(t => t.PhoneBookGroup)
                .WithMany(t => t.Secretaries)
                .HasForeignKey(d => d.PhoneBookGroups_ID);
        }
    }
}
