/*
 * User contact details with a credit threshold and a sent-count threshold, an int time interval,
 * and totals sent and paid in rial.
 */
using System.ComponentModel.DataAnnotations;

namespace SMSPanel.Domain.Models
{
    public class UserThresholdWarningInfoModel
    {
        public int UserId { get; set; }

        public string FirstName { get; set; }

        public string LastName { get; set; }

        public string UserName { get; set; }

        public string MobileNumber { get; set; }

        [Display(Name = "شارژ آستانه هشدار")]
        public decimal ThresholdCredit { get; set; }

        [Display(Name = "تعداد پیام های آستانه هشدار")]
        public int ThresholdSent { get; set; }

        /// <summary>
        /// A plain int here, while UserThresholdWarningReports uses the TimeIntervalType enum.
        /// </summary>
        public int TimeInterval { get; set; }

        public int TotalSent { get; set; }

        public decimal TotalPaymentOnRial { get; set; }
    }
}
