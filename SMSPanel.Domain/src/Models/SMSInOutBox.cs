/*
 * Defines an SMS box entry. It holds the direction, send method, content, sender, page count,
 * language, status, and the planned and sent counts. It also holds refund, cost and gradual-send
 * settings, SIM card routing, voice info, and audit fields. An entry can point to another entry
 * through SMSInOutBox_ID, and it exposes Parent and Children of the same type. It owns collections
 * of details and transactions. The constructor sets three flags to false and creates every
 * collection empty.
 */
using System;
using System.Collections.Generic;
using SMSPanel.Common.Enums;
using SMSPanel.Domain.Abstract;
using SMSPanel.Domain.Enums;

namespace SMSPanel.Domain.Models
{
    public class SMSInOutBox : CommonModelEntity
    {
        /// <summary>
        /// Setting the two nullable flags to false gives new entries a value instead of null. The
        /// empty lists let callers add details, transactions or children at once.
        /// </summary>
        public SMSInOutBox()
        {
            RefundProcessed = false;
            IsSendForTelecomBlacklist = false;
            IsSendForCustomerClub = false;
            SMSInOutBoxDetails = new List<SMSInOutBoxDetail>();
            Transactions = new List<Transaction>();
            Children = new List<SMSInOutBox>();
        }
        public int ID { get; set; }
        public Nullable<int> TaskRecurrences_ID { get; set; }
        /// <summary>
        /// Nullable id of another SMSInOutBox entry. Parent and Children use the same type.
        /// </summary>
        public Nullable<int> SMSInOutBox_ID { get; set; }
        public Nullable<int> PostalCodeBankContacts_ID { get; set; }

        public SMSDirectionType DirectionType { get; set; }
        public SMSSendMethod SendMethod { get; set; }
        public string Content { get; set; }
        public Nullable<System.DateTime> ActionDateTime { get; set; }
        public string From { get; set; }
        public int NeedAlert { get; set; }
        public bool Deleted { get; set; }
        public bool Flash { get; set; }
        public int Pages { get; set; }
        public SMSLang Lang { get; set; }
        public SMSStatus Status { get; set; }
        public Nullable<System.DateTime> ChangeStatusDateTime { get; set; }
        public string Title { get; set; }
        public int Count { get; set; }
        public int Sent { get; set; }
        public string Desc { get; set; }
        public Nullable<bool> PermanentDeleted { get; set; }
        public int Users_ID_Creator { get; set; }
        public int Users_ID_LastChanger { get; set; }
        public DateTime CreateDateTime { get; set; }
        public DateTime LastChangeDateTime { get; set; }
        public string CreatorIP { get; set; }
        public string LastChangerIP { get; set; }
        public bool RefundProcessed { get; set; }
        public Nullable<bool> DeliveryReportRequested { get; set; }
        public string PostalCode { get; set; }
        public SmsSendTargetType SendTargetType { get; set; }
        public Nullable<bool> IsSendForCustomerClub { get; set; }
        public Nullable<bool> IsSendForTelecomBlacklist { get; set; }

        /// <summary>
        /// Computed, not stored. With Count 500 and Sent 480, NotSent is 20. There is no clamp, so
        /// a Sent larger than Count gives a negative value.
        /// </summary>
        public int NotSent { get { return Count - Sent; } }

        public Nullable<bool> IsSplitted { get; set; }
        public Nullable<bool> DecreaseCostIsDone { get; set; }
        public Nullable<int> WebServiceOutboxId { get; set; }

        /// <summary>
        /// Nullable gradual-send settings. Each may be absent on its own.
        /// </summary>
        public Nullable<int> GradualTimeSpan { get; set; }
        public Nullable<int> GradualMaxCount { get; set; }
        public Nullable<bool> HasInvalidWords { get; set; }

        public int SendOrder { get; set; }
        /// <summary>
        /// Nullable routing and refund settings. The ready-to-send types read the provider and
        /// device number as non-nullable.
        /// </summary>
        public Nullable<SimCardSmsProvider> SimCardSmsProvider { get; set; }
        public Nullable<int> SimCardSmsGatewayDeviceNumber { get; set; }
        public Nullable<TariffPriceRefundCostType> RefundCostType { get; set; }
        public Nullable<bool> UseGiftCredit { get; set; }

        public virtual PostalCodeBankContact PostalCodeBankContact { get; set; }
        public virtual SMSInOutBox Parent { get; set; }
        public virtual TaskRecurrence TaskRecurrence { get; set; }
        public virtual User Creator { get; set; }
        public virtual User LastChanger { get; set; }
        /// <summary>
        /// Declared virtual, though it is a nullable int and not a navigation property.
        /// </summary>
        public virtual int? BulkInsertSessionID { get; set; }

        public Nullable<int> VoiceInfo_Id { get; set; }
        public Nullable<int> VoiceInteractiveNumber { get; set; }
        public Nullable<bool> GuaranteeAmountApplied { get; set; }



        public virtual ICollection<SMSInOutBoxDetail> SMSInOutBoxDetails { get; set; }
        public virtual ICollection<Transaction> Transactions { get; set; }
        public virtual ICollection<SMSInOutBox> Children { get; set; }
    }
}
