/*
 * Flat read model that joins a tariff price's factors with its tariff's title, unit price and
 * category. UserTariffPriceInfo is a smaller type that keeps only the four per-message factors.
 */
using SMSPanel.Common.Enums;

namespace SMSPanel.Domain.Models
{
    public class TariffPriceList
    {
        public int ID { get; set; }
        public int UnitPrice { get; set; }
        public decimal En { get; set; }
        public decimal Fa { get; set; }
        public decimal ReceiveCost { get; set; }
        public decimal IrancellRatio { get; set; }
        public decimal RightelRatio { get; set; }
        public string Title { get; set; }
        public int? SMSLines_ID { get; set; }
        public int SMSRoutes_ID { get; set; }
        /// <summary>
        /// Non-nullable here, unlike TariffPrice.RefundCostType, so filling this from a price with
        /// no refund method needs a value supplied.
        /// </summary>
        public TariffPriceRefundCostType RefundCostType { get; set; }
        public int TariffCategories_ID { get; set; }
    }

    public class UserTariffPriceInfo
    {
        public decimal En { get; set; }
        public decimal Fa { get; set; }
        public decimal IrancellRatio { get; set; }
        public decimal RightelRatio { get; set; }
    }
}
