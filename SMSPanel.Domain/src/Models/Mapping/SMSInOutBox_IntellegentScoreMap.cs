/*
 * Maps SMSInOutBox_IntellegentScore to the SMSInOutBox_IntellegentScores table, keyed on ID, with
 * every column named explicitly and no relationships configured.
 */
using System.Data.Entity.ModelConfiguration;

namespace SMSPanel.Domain.Models.Mapping
{
    public class SMSInOutBox_IntellegentScoreMap : EntityTypeConfiguration<SMSInOutBox_IntellegentScore>
    {
        public SMSInOutBox_IntellegentScoreMap()
        {
            // Primary Key
            HasKey(t => t.ID);

            // Table & Column Mappings
            ToTable("SMSInOutBox_IntellegentScores");
            Property(t => t.ID).HasColumnName("ID");
            Property(t => t.SpamScore).HasColumnName("SpamScore");
            // SMSInOutBoxId is mapped as a plain column only; no navigation or foreign key is
            // declared for it here.
            Property(t => t.SMSInOutBoxId).HasColumnName("SMSInOutBoxId");
            Property(t => t.From).HasColumnName("From");
            Property(t => t.SmsOperatorType).HasColumnName("SmsOperatorType");
            Property(t => t.ActionDateTime).HasColumnName("ActionDateTime");
        }
    }
}
