/*
 * Maps SMSCodeReaderCode rows to the SMSCodeReaderCodes table. Each row holds a required code of
 * up to 100 characters and a required answer of up to 1000, and belongs to one SMSCodeReader
 * through SMSCodeReaders_ID.
 */
using System.Data.Entity.ModelConfiguration;

namespace SMSPanel.Domain.Models.Mapping
{
    public class SMSCodeReaderCodeMap : EntityTypeConfiguration<SMSCodeReaderCode>
    {
        public SMSCodeReaderCodeMap()
        {
            // Primary Key
            HasKey(t => t.ID);

            // Properties
            Property(t => t.Code)
                .IsRequired()
                .HasMaxLength(100);

            Property(t => t.Answer)
                .IsRequired()
                .HasMaxLength(1000);

            // Table & Column Mappings
            ToTable("SMSCodeReaderCodes");
            Property(t => t.ID).HasColumnName("ID");
            Property(t => t.SMSCodeReaders_ID).HasColumnName("SMSCodeReaders_ID");
            Property(t => t.Code).HasColumnName("Code");
            Property(t => t.Answer).HasColumnName("Answer");
            // MaxAnswerCount, ValidStartDateTime and ValidEndDateTime get no rules here, so
            // whether they accept null depends only on their property types.
            Property(t => t.MaxAnswerCount).HasColumnName("MaxAnswerCount");
            Property(t => t.ValidStartDateTime).HasColumnName("ValidStartDateTime");
            Property(t => t.ValidEndDateTime).HasColumnName("ValidEndDateTime");

            // Relationships
            HasRequired(t => t.SmsCodeReader)
                .WithMany(t => t.SMSCodeReaderCodes)
                .HasForeignKey(d => d.SMSCodeReaders_ID);

        }
    }
}
