/*
 * Stores tariff prices in the TariffPrices table. Each price is tied to a required tariff and
 * route, an optional line, and the two users who created and last changed it. The cost and ratio
 * values get a fixed decimal precision so their stored scale does not depend on convention
 * defaults.
 */
using System.Data.Entity.ModelConfiguration;
using SMSPanel.Common.Enums;

namespace SMSPanel.Domain.Models.Mapping
{
    public class TariffPriceMap : EntityTypeConfiguration<TariffPrice>
    {
        public TariffPriceMap()
        {
            // Primary Key
            HasKey(t => t.ID);

            // Properties
            Property(t => t.CreatorIP)
                .IsRequired()
                .HasMaxLength(15);

            Property(t => t.LastChangerIP)
                .IsRequired()
                .HasMaxLength(15);

            // Table & Column Mappings
            ToTable("TariffPrices");
            // Column names are pinned to the property names, so renaming a property does not
            // rename its column.
            Property(t => t.ID).HasColumnName("ID");
            Property(t => t.Tariffs_ID).HasColumnName("Tariffs_ID");
            Property(t => t.SMSRoutes_ID).HasColumnName("SMSRoutes_ID");
            Property(t => t.SMSLines_ID).HasColumnName("SMSLines_ID");
            Property(t => t.En).HasColumnName("En");
            Property(t => t.Fa).HasColumnName("Fa");
            Property(t => t.ReceiveCost).HasColumnName("ReceiveCost");
            Property(t => t.IrancellRatio).HasColumnName("IrancellRatio");
            Property(t => t.RightelRatio).HasColumnName("RightelRatio");
            Property(t => t.Users_ID_Creator).HasColumnName("Users_ID_Creator");
            Property(t => t.Users_ID_LastChanger).HasColumnName("Users_ID_LastChanger");
            Property(t => t.CreateDateTime).HasColumnName("CreateDateTime");
            Property(t => t.LastChangeDateTime).HasColumnName("LastChangeDateTime");
            Property(t => t.CreatorIP).HasColumnName("CreatorIP");
            Property(t => t.LastChangerIP).HasColumnName("LastChangerIP");
            Property(t => t.RefundCostType).HasColumnName("RefundCostType");

            // Precision (7, 3) means seven digits in total with three after the point, so the
            // largest magnitude is 9999.999. A value like 12345.5 does not fit, and 1.23456 keeps
            // only three decimal places.
            Property(t => t.Fa).HasPrecision(7, 3);
            Property(t => t.En).HasPrecision(7, 3);

            // ReceiveCost shares the same (7, 3) shape as the send prices above.
            Property(t => t.ReceiveCost).HasPrecision(7, 3);

            // The two ratio columns also use (7, 3), so a ratio such as 1.250 is held exactly but
            // a fourth decimal digit is lost.
            Property(t => t.IrancellRatio).HasPrecision(7, 3);
            Property(t => t.RightelRatio).HasPrecision(7, 3);


            // Relationships
            HasRequired(t => t.Tariff)
                .WithMany(t => t.TariffPrices)
                .HasForeignKey(d => d.Tariffs_ID);
            HasRequired(t => t.SMSRoute)
                .WithMany(t => t.TariffPrices)
                .HasForeignKey(d => d.SMSRoutes_ID);
            // SMSLine is the one optional link: SMSLines_ID may be null, so a price can exist for
            // a route without naming a line, while Tariff and SMSRoute must always be set.
            HasOptional(t => t.SMSLine)
                .WithMany(t => t.TariffPrices)
                .HasForeignKey(d => d.SMSLines_ID);
            HasRequired(t => t.Creator)
                .WithMany(t => t.CreatorTariffPrices)
                .HasForeignKey(d => d.Users_ID_Creator);
            HasRequired(t => t.LastChanger)
                .WithMany(t => t.LastChangerTariffPrices)
                .HasForeignKey(d => d.Users_ID_LastChanger);
        }
    }
}
