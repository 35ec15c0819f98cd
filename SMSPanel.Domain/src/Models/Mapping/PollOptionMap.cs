/*
 * Maps poll options to the PollOptions table. Each option belongs to one poll and one sending
 * line, both required, and has a required title and keyword plus an optional reply text.
 */
using System.Data.Entity.ModelConfiguration;

namespace SMSPanel.Domain.Models.Mapping
{
    public class PollOptionMap : EntityTypeConfiguration<PollOption>
    {
        public PollOptionMap()
        {
            // Primary Key
            HasKey(t => t.ID);

            // Properties
            Property(t => t.Title)
                .IsRequired()
                .HasMaxLength(100);

            // ReplyText is nullable and holds up to 1000 characters.
            Property(t => t.ReplyText)
                .HasMaxLength(1000);

            // Keyword is required and capped at 50 characters. This map adds no unique index, so
            // two options may share a keyword at the database level.
            Property(t => t.Keyword)
                .IsRequired()
                .HasMaxLength(50);

            // Table & Column Mappings
            ToTable("PollOptions");
            Property(t => t.ID).HasColumnName("ID");
            Property(t => t.Title).HasColumnName("Title");
            Property(t => t.Keyword).HasColumnName("Keyword");
            Property(t => t.Polls_ID).HasColumnName("Polls_ID");
            Property(t => t.SMSLines_ID).HasColumnName("SMSLines_ID");
            Property(t => t.ReplyText).HasColumnName("ReplyText");
            Property(t => t.SMSLines_ID).HasColumnName("SMSLines_ID");
            Property(t => t.IsCorretOption).HasColumnName("IsCorretOption");

            // Relationships
            HasRequired(t => t.SenderLine)
                .WithMany(t => t.PollOptions)
                .HasForeignKey(d => d.SMSLines_ID);

            HasRequired(t => t.Poll)
                .WithMany(t => t.PollOptions)
                .HasForeignKey(d => d.Polls_ID);

        }
    }
}
