/*
 * Holds a flat row for bulk management of SMS box entries. It carries message and routing data,
 * the user and reseller info, counts, blacklist count, and flags for service, swap and invalid
 * words. It also carries the age in days, filter words, the SIM card provider, confirmation data,
 * and the user's special type.
 */
using System;
using SMSPanel.Common.Enums;
using SMSPanel.Domain.Enums;

namespace SMSPanel.Domain.Models
{
    public class SmsInOutBoxBulkManagementList
    {
        public int ID { get; set; }
        public SMSDirectionType DirectionType { get; set; }
        public SMSSendMethod SendMethod { get; set; }
        public string Content { get; set; }
        public Nullable<System.DateTime> ActionDateTime { get; set; }
        public string SenderNumber { get; set; }
        public bool Flash { get; set; }
        public string Number { get; set; }
        public Nullable<int> SMSRoutes_ID { get; set; }
        public string Subject { get; set; }
        public int Pages { get; set; }
        public SMSLang Lang { get; set; }
        public SMSStatus Status { get; set; }
        public string Title { get; set; }
        public int Count { get; set; }
        public int Sent { get; set; }
        /// <summary>
        /// Stored as given, not computed from Count and Sent.
        /// </summary>
        public int NotSent { get; set; }
        public string Desc { get; set; }
        public string UserName { get; set; }
        public int UserId { get; set; }
        public bool ForReseller { get; set; }
        public bool IsSendForCustomerClub { get; set; }
        public int BlackListCount { get; set; }
        public bool IsService { get; set; }
        public bool IsSwapAble { get; set; }
        public bool HasInvalidWords { get; set; }
        public bool HasArianTellInvalidWords { get; set; }
        /// <summary>
        /// An int count of days, not a date.
        /// </summary>
        public int CreateOnDaysago { get; set; }
        public string FilterWords { get; set; }
        public SimCardSmsProvider SimCardSmsProvider { get; set; }
        public bool IsCustomerClubSend { get; set; }
        /// <summary>
        /// Nullable fields, so each may be absent for a row.
        /// </summary>
        public Nullable<int> SmsCountNeedChangeSender { get; set; }
        public Nullable<bool> IsRequiresSecondConfirmation { get; set; }
        public Nullable<int> FirstConfirmedBy { get; set; }
        public Nullable<UserSpecialType> SpecialType { get; set; }
    }
}
