/*
 * Holds per-route totals as decimals: for the MciFa and MtnFa groups a sent count, a rial amount
 * and a refund count, plus SIM-card usage in SMS and in rial.
 */
namespace SMSPanel.Domain.Models
{
    public class FinancialReportSentByRoute
    {
        public int Route { get; set; }

        public decimal MciFaSentCount { get; set; }
        public decimal MciFaSentInRial { get; set; }
        public decimal MciFaRefundCount { get; set; }

        public decimal MtnFaSentCount { get; set; }
        public decimal MtnFaSentInRial { get; set; }
        public decimal MtnFaRefundCount { get; set; }

        public decimal simCardUsedInSms { get; set; }
        public decimal simCardUsedInRial { get; set; }
    }
}
