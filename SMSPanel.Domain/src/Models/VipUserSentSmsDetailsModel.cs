/*
 * Sent-message totals grouped by int codes for route, operator, pages and language, with a decimal
 * cost at the user's tariff.
 */
namespace SMSPanel.Domain.Models
{
    public class VipUserSentSmsDetailsModel
    {
        public int Route { get; set; }

        public int MobileOperator { get; set; }

        public int Pages { get; set; }

        public int Lang { get; set; }

        public int SentCount { get; set; }

        public decimal TotalSentCostOnUserTariff { get; set; }
    }
}
