/*
 * Configures the Polls table for Entity Framework 6 with required Title and IP strings, length
 * caps, explicit column names and four relationships. A poll must have a sending line, a creator
 * and a last changer. Its phone book group is optional, the only optional link across these poll
 * maps.
 */
using System.Data.Entity.ModelConfiguration;

namespace SMSPanel.Domain.Models.Mapping
{
    public class PollMap : EntityTypeConfiguration<Poll>
    {
        public PollMap()
        {
            // Primary Key
            HasKey(t => t.ID);

            // Properties
            Property(t => t.Title)
                .IsRequired()
                .HasMaxLength(100);

            Property(t => t.CreatorIP)
                .IsRequired()
                .HasMaxLength(15);

            Property(t => t.LastChangerIP)
                .IsRequired()
                .HasMaxLength(15);

            // Table & Column Mappings
            ToTable("Polls");
            Property(t => t.ID).HasColumnName("ID");
            Property(t => t.Title).HasColumnName("Title");
            // Start and end times get no constraint here, so nothing in this map keeps EndDateTime
            // after StartDateTime.
            Property(t => t.StartDateTime).HasColumnName("StartDateTime");
            Property(t => t.EndDateTime).HasColumnName("EndDateTime");
            Property(t => t.IsActive).HasColumnName("IsActive");
            Property(t => t.PhoneBookGroups_ID).HasColumnName("PhoneBookGroups_ID");
            Property(t => t.RespondentAddToPhoneBook).HasColumnName("RespondentAddToPhoneBook");
            Property(t => t.Users_ID_Creator).HasColumnName("Users_ID_Creator");
            Property(t => t.Users_ID_LastChanger).HasColumnName("Users_ID_LastChanger");
            Property(t => t.SMSLines_ID).HasColumnName("SMSLines_ID");
            Property(t => t.CreateDateTime).HasColumnName("CreateDateTime");
            Property(t => t.LastChangeDateTime).HasColumnName("LastChangeDateTime");
            Property(t => t.CreatorIP).HasColumnName("CreatorIP");
            Property(t => t.LastChangerIP).HasColumnName("LastChangerIP");

            // Relationships
            HasRequired(t => t.SenderLine)
                .WithMany(t => t.Polls)
                .HasForeignKey(d => d.SMSLines_ID);

            HasRequired(t => t.Creator)
                .WithMany(t => t.CreatorPolls)
                .HasForeignKey(d => d.Users_ID_Creator);

            HasRequired(t => t.LastChanger)
                .WithMany(t => t.LastChangerPolls)
                .HasForeignKey(d => d.Users_ID_LastChanger);

            // HasOptional makes PhoneBookGroups_ID a nullable column, so a poll can be saved with
            // no group. The property must be a nullable type for EF to accept it as this foreign
            // key.
            HasOptional(t => t.PhoneBookGroup)
                .WithMany(t => t.Polls)
                .HasForeignKey(d => d.PhoneBookGroups_ID);

        }
    }
}
