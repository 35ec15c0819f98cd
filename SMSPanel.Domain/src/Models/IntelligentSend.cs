/*
 * Bulk SMS job sent from one SMSLine with a single Content. It tracks total, blacklisted and
 * invalid number counts, and Count derives the deliverable figure from them. Status, refund and
 * cost-deduction flags and an optional action time follow the job, and Transactions collects its
 * financial records.
 */
using SMSPanel.Common.Enums;
using SMSPanel.Domain.Abstract;
using SMSPanel.Domain.Enums;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace SMSPanel.Domain.Models
{
    public class IntelligentSend : CommonModelEntity
    {
        /// <summary>
        /// RefundProcessed is set to false explicitly, the same as the bool default. Transactions
        /// starts empty so records can be attached at once.
        /// </summary>
        public IntelligentSend()
        {
            RefundProcessed = false;
            Transactions = new List<Transaction>();
        }
        public int ID { get; set; }

        [Display(Name = "عنوان")]
        [Required(ErrorMessage = "لطفا عنوان ارسال هوشمند را وارد کنید")]
        public string Title { get; set; }

        [Display(Name = "شماره فرستنده")]
        [Required(ErrorMessage = "لطفا شماره فرستنده را وارد کنید")]
        public int SMSLines_ID { get; set; }
        public virtual SMSLine SenderLine { get; set; }

        [Display(Name = "متن پیامک")]
        [Required(ErrorMessage = "متن پیامک را وارد نمایید")]
        public string Content { get; set; }

        public int TotalNumbersCount { get; set; }
        public int BlackListNumbersCount { get; set; }
        public int InvalidNumbersCount { get; set; }

        /// <summary>
        /// Numbers left after exclusions. For example, 1000 total with 30 blacklisted and 20
        /// invalid gives 1000 - (30 + 20) = 950. The result is not clamped, so exclusions larger
        /// than the total give a negative count.
        /// </summary>
        public int Count
        {
            get
            {
                return TotalNumbersCount - (BlackListNumbersCount + InvalidNumbersCount);
            }
        }
        public int Users_ID_Creator { get; set; }
        public int Users_ID_LastChanger { get; set; }
        public DateTime CreateDateTime { get; set; }
        public DateTime LastChangeDateTime { get; set; }
        public string CreatorIP { get; set; }
        public string LastChangerIP { get; set; }
        public SMSStatus Status { get; set; }
        public bool RefundProcessed { get; set; }
        /// <summary>
        /// Nullable, so "not recorded" stays separate from false or from an enum's first value. The
        /// same holds for the delivery-report, cost-decrease, SIM device and refund-type fields.
        /// </summary>
        public DateTime? ActionDateTime { get; set; }
        public bool? DeliveryReportRequested { get; set; }
        public bool? DecreaseCostIsDone { get; set; }
        public SimCardSmsProvider? SimCardDeviceSender { get; set; }
        public TariffPriceRefundCostType? RefundCostType { get; set; }

        #region Relations
        public virtual User Creator { get; set; }
        public virtual User LastChanger { get; set; }
        public virtual ICollection<Transaction> Transactions { get; set; }
        #endregion Relations
    }
}
