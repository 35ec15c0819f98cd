/*
 * Maps LineTariffPrice to the LineTariffPrices table. Each price row is a child of both a line
 * tariff and an SMS route. With no strings to constrain, the map sets only the key, the column
 * names and the two required relationships.
 */
using System.Data.Entity.ModelConfiguration;
using SMSPanel.Domain.Enums;

namespace SMSPanel.Domain.Models.Mapping
{
    public class LineTariffPriceMap : EntityTypeConfiguration<LineTariffPrice>
    {
        public LineTariffPriceMap()
        {
            // Primary Key
            HasKey(t => t.ID);

            // Table & Column Mappings
            ToTable("LineTariffPrices");
            Property(t => t.ID).HasColumnName("ID");
            // Both links below are required, so LineTariffs_ID and SMSRoutes_ID are non-nullable
            // and must name existing rows.
            Property(t => t.LineTariffs_ID).HasColumnName("LineTariffs_ID");
            Property(t => t.SMSRoutes_ID).HasColumnName("SMSRoutes_ID");
            Property(t => t.NumberOfDigits).HasColumnName("NumberOfDigits");
            Property(t => t.LineType).HasColumnName("LineType");
            Property(t => t.LineCustomType).HasColumnName("LineCustomType");
            Property(t => t.Price).HasColumnName("Price");
            Property(t => t.Inquiry).HasColumnName("Inquiry");

            // Relationships
            HasRequired(t => t.LineTariffs)
                .WithMany(t => t.LineTariffPriceses)
                .HasForeignKey(d => d.LineTariffs_ID);

            HasRequired(t => t.SmsRoute)
                .WithMany(t => t.LineTariffPrices)
                .HasForeignKey(d => d.SMSRoutes_ID);

        }
    }
}
