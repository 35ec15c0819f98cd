/*
 * Holds one operator send row for a user and route. It stores sent and refund counts split by
 * operator (Mci, Mtn) and by language (Fa, En). Every other count is a read-only property built
 * from those eight stored values. The cost totals and the record count are stored separately.
 */
using System;
using SMSPanel.Domain.Enums;

namespace SMSPanel.Domain.Models
{
    public class OperatorSendReport
    {
        public string UserName { get; set; }
        public int Route { get; set; }
        public SimCardSmsProvider SimCardSmsProvider { get; set; }
        public string RouteNumber { get; set; }
        public decimal MciFaSentCount { get; set; }
        public decimal MciEnSentCount { get; set; }
        public decimal MciFaRefundCount { get; set; }
        public decimal MciEnRefundCount { get; set; }
        public decimal MtnFaSentCount { get; set; }
        public decimal MtnEnSentCount { get; set; }
        public decimal MtnFaRefundCount { get; set; }
        public decimal MtnEnRefundCount { get; set; }
        /// <summary>
        /// Net Mci count, sent minus refunded. For example, FaSent 100, EnSent 20, FaRefund 5 and
        /// EnRefund 1 give MciSentCount 120 and MciRefundCount 6, so MciCount is 114.
        /// </summary>
        public decimal MciCount { get { return MciSentCount - MciRefundCount; } }
        public decimal MciRefundCount { get { return MciFaRefundCount + MciEnRefundCount; } }
        public decimal MciFaCount { get { return MciFaSentCount - MciFaRefundCount; } }
        public decimal MciEnCount { get { return MciEnSentCount - MciEnRefundCount; } }
        public decimal MciSentCount { get { return MciFaSentCount + MciEnSentCount; } }
        public decimal MtnCount { get { return MtnSentCount - MtnRefundCount; } }
        public decimal MtnRefundCount { get { return MtnFaRefundCount + MtnEnRefundCount; } }
        public decimal MtnFaCount { get { return MtnFaSentCount - MtnFaRefundCount; } }
        public decimal MtnEnCount { get { return MtnEnSentCount - MtnEnRefundCount; } }
        public decimal MtnSentCount { get { return MtnFaSentCount + MtnEnSentCount; } }
        /// <summary>
        /// Grand totals combine the two operator sums. TotalCount is SentCount minus RefundCount,
        /// so it equals MciCount plus MtnCount. No value is clamped, so refunds larger than sends
        /// give a negative result.
        /// </summary>
        public decimal SentCount { get { return MtnSentCount + MciSentCount; } }
        public decimal RefundCount { get { return MtnRefundCount + MciRefundCount; } }
        public decimal TotalCount { get { return SentCount - RefundCount; } }
        /// <summary>
        /// Nullable money totals that are stored as given, not derived from the counts above.
        /// </summary>
        public Nullable<decimal> TotalFinalSoldWithOutTax { get; set; }
        public Nullable<decimal> TotalRefundCostBasedOnRial { get; set; }
        public int TotalRecordsCount { get; set; }
    }
}
