using System.Data.Entity.ModelConfiguration;

namespace SMSPanel.Domain.Models.Mapping
{
    /// <summary>
    /// Maps the per-number rows of a message in the inbox/outbox; every row belongs to one
    /// SMSInOutBox row.
    /// </summary>
    public class SmsInOutBoxDetailMap : EntityTypeConfiguration<SMSInOutBoxDetail>
    {
        public SmsInOutBoxDetailMap()
        {
            // Primary Key
            this.HasKey(t => t.ID);

            // Table & Column Mappings
            this.ToTable("SMSInOutBoxDetails");
            this.Property(t => t.ID).HasColumnName("ID");
            this.Property(t => t.SMSInOutBox_ID).HasColumnName("SMSInOutBox_ID");
            this.Property(t => t.Number).HasColumnName("Number");
            this.Property(t => t.Delivery).HasColumnName("Delivery");
            this.Property(t => t.SendTime).HasColumnName("SendTime");
            this.Property(t => t.Cost).HasColumnName("Cost");
            this.Property(t => t.RefId).HasColumnName("RefId");
            this.Property(t => t.SendStatus).HasColumnName("SendStatus");
            this.Property(t => t.WebServiceOutboxDetailId).HasColumnName("WebServiceOutboxDetailId");

            // Relationships
            this.HasRequired(t => t.SMSInOutBox)
                .WithMany(t => t.SMSInOutBoxDetails)
                .HasForeignKey(d => d.SMSInOutBox_ID);
        }
    }
}
