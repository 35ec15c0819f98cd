/*
 * Maps MarketingUserPaymentInfo to the MarketingUserPaymentsInfo table, with ID as the key and
 * PaymentIdentification limited to 50 characters.
 */
using System.Data.Entity.ModelConfiguration;
using SMSPanel.Domain.Enums;

namespace SMSPanel.Domain.Models.Mapping
{
    public class MarketingUserPaymentMap : EntityTypeConfiguration<MarketingUserPaymentInfo>
    {
        public MarketingUserPaymentMap()
        {
            // Primary Key
            this.HasKey(t => t.ID);

            // Properties
            this.Property(t => t.PaymentIdentification)
                .HasMaxLength(50);

            // Table & Column Mappings
            this.ToTable("MarketingUserPaymentsInfo");

            this.Property(t => t.ID).HasColumnName("Id");
            // As a concurrency token, PayStatus is added to the WHERE clause of updates and
            // deletes. If another writer changed it after loading, no row matches and SaveChanges
            // throws DbUpdateConcurrencyException.
            this.Property(m => m.PayStatus).IsConcurrencyToken();

        }
    }
}
