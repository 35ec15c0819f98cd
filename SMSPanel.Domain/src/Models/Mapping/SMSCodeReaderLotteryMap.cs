/*
 * Maps SMSCodeReaderLottery rows to a table with the same singular name and links each row to a
 * required respondent. That respondent's SMSCodeReaderLottery collection holds every lottery row
 * that points at it through SMSCodeReaderRespondents_ID.
 */
using System.Data.Entity.ModelConfiguration;

namespace SMSPanel.Domain.Models.Mapping
{
    public class SMSCodeReaderLotteryMap : EntityTypeConfiguration<SMSCodeReaderLottery>
    {
        public SMSCodeReaderLotteryMap()
        {
            // Primary Key
            HasKey(t => t.ID);

            // Table & Column Mappings
            ToTable("SMSCodeReaderLottery");
            Property(t => t.ID).HasColumnName("ID");
            Property(t => t.SMSCodeReaderRespondents_ID).HasColumnName("SMSCodeReaderRespondents_ID");

            // Relationships
            this.HasRequired(t => t.SMSCodeReaderRespondent)
                .WithMany(t => t.SMSCodeReaderLottery)
                .HasForeignKey(d => d.SMSCodeReaderRespondents_ID);

        }
    }
}
