/*
 * Ledger entity for a credit movement between an owner user and an other-side user, typed by
 * TransactionType, with a decimal Amount, a separate GiftCredit value and nullable ids for related
 * records.
 */
namespace SMSPanel.Domain.Models
{
    using SMSPanel.Domain.Abstract;
    using SMSPanel.Domain.Enums;
    using System;

    public partial class GiftCreditTransaction : CommonModelEntity
    {
        public int ID { get; set; }
        public int Users_ID_OtherSide { get; set; }
        public int Users_ID_Owner { get; set; }
        /// <summary>
        /// These nullable ids, and the send and discount ids further down, are optional links, so a
        /// row may carry any number of them, including none.
        /// </summary>
        public int? Payments_ID { get; set; }
        public int? SMSInOutBox_ID { get; set; }
        public int? IrancellBTS_ID { get; set; }
        public int? AgeAndSexSends_ID { get; set; }
        public TransactionType TransactionType { get; set; }
        /// <summary>
        /// Nullable, so a row can be stored without a unit price.
        /// </summary>
        public decimal? TariffUnitPrice { get; set; }
        public DateTime TransactionDateTime { get; set; }
        public decimal Amount { get; set; }
        public string Desc { get; set; }
        public string CreatorIP { get; set; }
        public int? IntelligentSend_ID { get; set; }
        public int? CorrespondingSend_ID { get; set; }
        public DateTime? AllocatedDateTime { get; set; }
        public decimal GiftCredit { get; set; }
        public int? DiscountId { get; set; }
    }
}
