/*
 * Maps poll lottery rows to the PollLotteries table. Each row holds only its ID and the required
 * key of one poll respondent, reachable from that respondent's PollLotteries collection.
 */
using System.Data.Entity.ModelConfiguration;

namespace SMSPanel.Domain.Models.Mapping
{
    public class PollLotteryMap : EntityTypeConfiguration<PollLottery>
    {
        public PollLotteryMap()
        {
            // Primary Key
            HasKey(t => t.ID);

            // Table & Column Mappings
            ToTable("PollLotteries");
            Property(t => t.ID).HasColumnName("ID");
            Property(t => t.PollRespondents_ID).HasColumnName("PollRespondents_ID");

            // Relationships
            HasRequired(t => t.PollRespondent)
                .WithMany(t => t.PollLotteries)
                .HasForeignKey(d => d.PollRespondents_ID);

        }
    }
}
