/*
 * Maps SMSInOutBoxAlternativeSender to the SMSInOutBoxAlternativeSender table, keyed by ID. Each
 * row carries an SMSInOutBoxId and a required SenderNumber of at most 400 characters. This map
 * declares no relationship for SMSInOutBoxId.
 */
using System.Data.Entity.ModelConfiguration;

namespace SMSPanel.Domain.Models.Mapping
{
    public class SMSInOutBoxAlternativeSenderMap : EntityTypeConfiguration<SMSInOutBoxAlternativeSender>
    {
        public SMSInOutBoxAlternativeSenderMap()
        {
            // Primary Key
            this.HasKey(t => t.ID);

            // Properties
            this.Property(t => t.SenderNumber)
                .IsRequired()
                .HasMaxLength(400);

            // Table & Column Mappings
            this.ToTable("SMSInOutBoxAlternativeSender");

            this.Property(t => t.ID).HasColumnName("Id");
            this.Property(t => t.SMSInOutBoxId).HasColumnName("SMSInOutBoxId");
            this.Property(t => t.SenderNumber).HasColumnName("SenderNumber");
        }
    }
}
