/*
 * Maps poll respondents to the PollRespondents table. Each row belongs to one poll through a
 * required Polls_ID key and stores a required Number of up to 30 characters.
 */
using System.Data.Entity.ModelConfiguration;

namespace SMSPanel.Domain.Models.Mapping
{
    public class PollRespondentMap : EntityTypeConfiguration<PollRespondent>
    {
        public PollRespondentMap()
        {
            // Primary Key
            HasKey(t => t.ID);

            // Properties
            Property(t => t.Number)
                .IsRequired()
                .HasMaxLength(30);

            // Answer is optional and allows up to 1000 characters, the same cap as
            // PollOption.ReplyText.
            Property(t => t.Answer)
                .HasMaxLength(1000);

            // Table & Column Mappings
            ToTable("PollRespondents");
            Property(t => t.ID).HasColumnName("ID");
            Property(t => t.Polls_ID).HasColumnName("Polls_ID");
            Property(t => t.Number).HasColumnName("Number");
            Property(t => t.Answer).HasColumnName("Answer");
            Property(t => t.IsCorrect).HasColumnName("IsCorrect");

            // Relationships
            HasRequired(t => t.Poll)
                .WithMany(t => t.PollRespondents)
                .HasForeignKey(d => d.Polls_ID);

        }
    }
}
