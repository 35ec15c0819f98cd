/*
 * Tells Entity Framework how code reader respondents map onto the SMSCodeReaderRespondents table,
 * naming each column and tying every row to its code reader.
 */
using System.Data.Entity.ModelConfiguration;

namespace SMSPanel.Domain.Models.Mapping
{
    /// <summary>
    /// Maps the people who sent a code to a code reader.
    /// </summary>
    public class SMSCodeReaderRespondentMap : EntityTypeConfiguration<SMSCodeReaderRespondent>
    {
        public SMSCodeReaderRespondentMap()
        {
            // Primary Key
            this.HasKey(t => t.ID);

            // Table & Column Mappings
            this.ToTable("SMSCodeReaderRespondents");
            this.Property(t => t.ID).HasColumnName("ID");
            // Foreign key bound by the required relationship below, so every respondent row has to
            // point at an existing code reader.
            this.Property(t => t.SMSCodeReaders_ID).HasColumnName("SMSCodeReaders_ID");
            this.Property(t => t.Number).HasColumnName("Number");
            this.Property(t => t.Answer).HasColumnName("Answer");
            this.Property(t => t.IsCorrect).HasColumnName("IsCorrect");

            // Relationships
            this.HasRequired(t => t.SmsCodeReader)
                .WithMany(t => t.SMSCodeReaderRespondents)
                .HasForeignKey(d => d.SMSCodeReaders_ID);
        }
    }
}
