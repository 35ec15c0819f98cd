/*
 * Stores a batch send from one SMS line, with number counts, status, refund and delivery flags,
 * audit fields and its transactions. The sendable count is derived from the stored counts rather
 * than kept as a settable value, and the constructor starts the batch with RefundProcessed false
 * and an empty transaction list.
 */
using SMSPanel.Common.Enums;
using SMSPanel.Domain.Abstract;
using SMSPanel.Domain.Enums;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace SMSPanel.Domain.Models
{
    public class CorrespondingSend : CommonModelEntity
    {
        public CorrespondingSend()
        {
            RefundProcessed = false;
            Transactions = new List<Transaction>();
        }
        public int ID { get; set; }
        [Display(Name = "عنوان")]
        [Required(ErrorMessage = "لطفا عنوان ارسال متناظر را وارد کنید")]
        public string Title { get; set; }
        [Display(Name = "شماره فرستنده")]
        [Required(ErrorMessage = "لطفا شماره فرستنده را وارد کنید")]
        public int SMSLines_ID { get; set; }
        public int TotalNumbersCount { get; set; }
        public int BlackListNumbersCount { get; set; }
        public int InvalidNumbersCount { get; set; }
        public int Users_ID_Creator { get; set; }
        public int Users_ID_LastChanger { get; set; }
        public DateTime CreateDateTime { get; set; }
        public DateTime LastChangeDateTime { get; set; }
        public string CreatorIP { get; set; }
        public string LastChangerIP { get; set; }
        /// <summary>
        /// Read-only and recomputed on each read: 1000 total, 40 blacklisted and 10 invalid give
        /// 950. Nothing clamps the result, so excluded counts above the total make it negative.
        /// </summary>
        public int Count { get { return this.TotalNumbersCount - (this.BlackListNumbersCount + this.InvalidNumbersCount); } }
        public SMSStatus Status { get; set; }
        public bool RefundProcessed { get; set; }
        public DateTime? ActionDateTime { get; set; }
        /// <summary>
        /// These nullable flags hold three states, so null stays distinct from false.
        /// </summary>
        public bool? DeliveryReportRequested { get; set; }
        public bool? DecreaseCostIsDone { get; set; }
        public bool? IsSendForTelecomBlacklist { get; set; }
        /// <summary>
        /// ParentId has no navigation property here.
        /// </summary>
        public int? ParentId { get; set; }
        public SimCardSmsProvider? SimCardDeviceSender { get; set; }
        public TariffPriceRefundCostType? RefundCostType { get; set; }
        public virtual SMSLine SenderLine { get; set; }
        public virtual User Creator { get; set; }
        public virtual User LastChanger { get; set; }
        public virtual ICollection<Transaction> Transactions { get; set; }
    }
}
