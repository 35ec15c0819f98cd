/*
 * Groups several small models: a payment record with a status and optional amount, date and bank
 * account; operator prefixes; special-user rows; reseller benefit transactions; credit-limit
 * warnings; per-user sender order and auto-confirm settings; sent-number logs; service-line
 * pattern rows; and a save result. The classes extending CommonModelEntity carry an ID and, for
 * some, audit fields. The others extend nothing and act as plain shapes for lists and query
 * results.
 */
using System;
using SMSPanel.Common.Enums;
using SMSPanel.Domain.Abstract;
using SMSPanel.Domain.Enums;

namespace SMSPanel.Domain.Models
{
    public class MarketingUserPaymentInfo : CommonModelEntity
    {
        public int ID { get; set; }
        public int PayerUserId { get; set; }
        public int? BankAccountId { get; set; }
        /// <summary>
        /// Amount, payment date, view time and bank account are nullable, so a record can exist
        /// before payment details are filled in. CreateDateTime is its only non-nullable date.
        /// </summary>
        public decimal? PayAmount { get; set; }
        public DateTime? PaymentDate { get; set; }
        public DateTime CreateDateTime { get; set; }
        public DateTime? ViewDateTime { get; set; }
        /// <summary>
        /// These three strings default to string.Empty, so a new instance holds no null in them
        /// until a setter assigns one.
        /// </summary>
        public string PaymentDocumentExtension { get; set; } = string.Empty;
        public string PaymentIdentification { get; set; } = string.Empty;
        public string LastFourDigit { get; set; } = string.Empty;
        public PaymentStatus PayStatus { get; set; }
    }

    public class OperatorPrefix
    {
        public OperatorType OperatorType { get; set; }
        public string Prefix { get; set; }
        public bool IsActive { get; set; }
    }

    public class SpecialUsersInfoModel
    {
        public int UserId { get; set; }
        public string UserName { get; set; }
        public string MobileAlias { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public decimal ChargeAmount { get; set; }
        /// <summary>
        /// The total count is a per-row field, so a single result list can carry the overall record
        /// count beside each item.
        /// </summary>
        public int TotalRecordCount { get; set; }
    }

    public class ResellerBenefitTransaction : CommonModelEntity
    {
        public int ID { get; set; }
        public int Users_ID_OtherSide { get; set; }
        public int Users_ID_Owner { get; set; }
        public int? SMSInOutBox_ID { get; set; }
        public TransactionType TransactionType { get; set; }
        public DateTime TransactionDateTime { get; set; }
        public decimal Amount { get; set; }
        /// <summary>
        /// Amount and Credit are separate decimals, and nothing in this class derives one from the
        /// other.
        /// </summary>
        public decimal Credit { get; set; }
        public string Desc { get; set; }
        public int Users_ID_Creator { get; set; }
        public int Users_ID_LastChanger { get; set; }
        public DateTime CreateDateTime { get; set; }
        public DateTime LastChangeDateTime { get; set; }
        public string CreatorIP { get; set; }
        public string LastChangerIP { get; set; }
    }

    public class UserCreditLimitWarningModel
    {
        public int UserId { get; set; }
        public string UserName { get; set; }
        public string UserNumber { get; set; }
        public decimal UserCredit { get; set; }
    }

    public class UserPriorityAndAutomaticConfirmDataModel
    {
        public int UserId { get; set; }
        /// <summary>
        /// Both settings are nullable, so a user can have no stored sender order or auto-confirm
        /// choice.
        /// </summary>
        public int? SenderOrder { get; set; }
        public bool? AutoConfirm { get; set; }
    }

    public class UserSentMessageNumber : CommonModelEntity
    {
        public int ID { get; set; }
        public string Number { get; set; }
        public int Users_Id_Creator { get; set; }
        public DateTime SentDateTime { get; set; }
    }

    public class UserServiceLinePatternListModel
    {
        public long Id { get; set; }
        public string UserName { get; set; }
        public int UserId { get; set; }
        public string Pattern { get; set; }
        /// <summary>
        /// The pattern row keeps the first approver's ID as nullable, so a pattern can be listed
        /// before anyone has approved it.
        /// </summary>
        public UserServiceLinePatternStatus PatternStatus { get; set; }
        public string RejectDesc { get; set; }
        public string LineNumber { get; set; }
        public string FirstApproverUserName { get; set; }
        public int? FirstApproverUserId { get; set; }
    }

    public class IntelligentSaveResult
    {
        /// <summary>
        /// The lowercase property name is part of the member's public shape, so renaming it also
        /// changes any name that serialization or binding relies on.
        /// </summary>
        public bool result { get; set; }
        public string ErrorMessage { get; set; }
        public int IntelligentId { get; set; }
    }
}
