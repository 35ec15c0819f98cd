/*
 * Declares plain property-only classes that hold rows about corresponding sends waiting for cost
 * calculation, their detail lines, and delivery status per number. None of them has any logic.
 */
using Dapper;
using SMSPanel.Common;
using SMSPanel.Domain.Models;
using SMSPanel.Common.Enums;
using SMSPanel.Domain.Enums;
using System.Data.SqlClient;
using System.Transactions;
using System.Data.Entity.Core.Objects;

namespace SMSPanel.Domain.Concrete
{
    public class CorrespondingSendDetailListForCalcCost {
        public long SmsDetailId { get; set; }
        public string Number { get; set; }
        public string Content { get; set; }
        /// <summary>
        /// The enum is named by its full namespace, so it resolves to SMSPanel.Common.Enums even
        /// though SMSPanel.Domain.Enums is imported too.
        /// </summary>
        public SMSPanel.Common.Enums.SMSLang Lang { get; set; }
        public string Sender { get; set; }
    }

    public class CorrespondingSendWaitForClacCostList
    {
        public int CorrespondingSendId { get; set; }
        public int CreatorId { get; set; }

        public SMSStatus Status { get; set; }
        public string Sender { get; set; }
        public bool RefundProcessed { get; set; }
        /// <summary>
        /// Nullable, so a null column stays distinct from false.
        /// </summary>
        public bool? DecreaseCostIsDone { get; set; }
        public string CreatorIp { get; set; }
    }

    public class SmsInOutBoxDetailDeliveryAndNumber {
        public int Delivery { get; set; }
        public string Number { get; set; }
    }
}
