/*
 * Transaction records one ledger entry between an owner user and another user, with a type,
 * timestamp, amount and credit. Nullable keys link it to whichever payment, message, send or line
 * purchase produced it. The other classes in the file have no keys or navigation properties of
 * their own. They hold flattened rows shaped for listings and balance reports.
 */
using SMSPanel.Domain.Abstract;
using SMSPanel.Domain.Enums;
using System;

namespace SMSPanel.Domain.Models
{
    public class Transaction : CommonModelEntity
    {
        public int ID { get; set; }
        public int Users_ID_OtherSide { get; set; }
        public int Users_ID_Owner { get; set; }
        /// <summary>
        /// Each source key is nullable, so an entry sets only the links that apply to it and leaves
        /// the rest null; the matching navigation properties below follow these keys.
        /// </summary>
        public Nullable<int> Payments_ID { get; set; }
        public Nullable<int> SMSInOutBox_ID { get; set; }
        public Nullable<int> IrancellBTS_ID { get; set; }
        public Nullable<int> AgeAndSexSends_ID { get; set; }
        public TransactionType TransactionType { get; set; }
        public DateTime TransactionDateTime { get; set; }
        public decimal Amount { get; set; }
        public decimal Credit { get; set; }
        public string Desc { get; set; }
        public Nullable<decimal> TariffUnitPrice { get; set; }
        public int Users_ID_Creator { get; set; }
        public int Users_ID_LastChanger { get; set; }
        public DateTime CreateDateTime { get; set; }
        public DateTime LastChangeDateTime { get; set; }
        public string CreatorIP { get; set; }
        public string LastChangerIP { get; set; }
        public Nullable<int> IntelligentSend_ID { get; set; }
        public Nullable<int> CorrespondingSend_ID { get; set; }
        public Nullable<int> PurchaseServiceSmsLines_ID { get; set; }
        public Nullable<int> LineRequest_ID { get; set; }

        public virtual Payment Payment { get; set; }
        public virtual SMSInOutBox SMSInOutBox { get; set; }
        public virtual IrancellBTS IrancellBts { get; set; }
        public virtual AgeAndSexSend AgeAndSexSend { get; set; }
        public virtual User OtherSide { get; set; }
        public virtual User Owner { get; set; }
        public virtual Models.User Creator { get; set; }
        public virtual Models.User LastChanger { get; set; }
        public virtual CorrespondingSend CorrespondingSend { get; set; }
        public virtual IntelligentSend IntelligentSend { get; set; }
        public virtual PurchaseServiceSmsLine PurchaseServiceSmsLine { get; set; }
    }

    /// <summary>
    /// Listing row in which TotalRecordsCount sits on each row, so a single result set can carry
    /// both the items and the overall count.
    /// </summary>
    public class TransactionList
    {
        public int ID { get; set; }
        public TransactionType TransactionType { get; set; }
        public DateTime TransactionDateTime { get; set; }
        public decimal Amount { get; set; }
        public decimal Credit { get; set; }
        public Nullable<decimal> TariffUnitPrice { get; set; }
        public Nullable<int> BankAccountId { get; set; }
        public string Desc { get; set; }
        public int TotalRecordsCount { get; set; }
    }

    /// <summary>
    /// Summary row per payment, with a summed amount and the same per-row total count as
    /// TransactionList.
    /// </summary>
    public class SMSPaymentSummary
    {
        public DateTime TransactionDateTime { get; set; }
        public string UserName { get; set; }
        public string PaymentRefId { get; set; }
        public decimal TotalAmount { get; set; }
        public int TotalRecordsCount { get; set; }
    }

    /// <summary>
    /// Report row pairing a parent user id and name with a balance.
    /// </summary>
    public class InvalidUserTransactionList
    {
        public int ParentUserId { get; set; }
        public string UserName { get; set; }
        public decimal Balance { get; set; }
    }

    /// <summary>
    /// Minimal row of a user id and the remaining amount.
    /// </summary>
    public class UsersHasUnbalancedInputOuputList
    {
        public int UserId { get; set; }
        public decimal Remain { get; set; }
    }
}
