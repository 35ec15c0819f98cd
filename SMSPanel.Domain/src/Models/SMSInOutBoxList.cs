/*
 * Holds a flat SMS box row for listing. It carries the user name, SIM card provider, sender and
 * receiver numbers, counts, recurrence info, blacklist count, cost, flags, and a separate record
 * count.
 */
using System;
using SMSPanel.Common.Enums;
using SMSPanel.Domain.Enums;

namespace SMSPanel.Domain.Models
{
    public class SMSInOutBoxList
    {
        public int ID { get; set; }
        public string UserName { get; set; }
        public SimCardSmsProvider SimCardSmsProvider { get; set; }
        public SMSDirectionType DirectionType { get; set; }
        public SMSSendMethod SendMethod { get; set; }
        public string Content { get; set; }
        public Nullable<System.DateTime> ActionDateTime { get; set; }
        public string SenderNumber { get; set; }
        public string ReceiverNumber { get; set; }
        public bool Flash { get; set; }
        public int Pages { get; set; }
        public SMSLang Lang { get; set; }
        public SMSStatus Status { get; set; }
        public string Title { get; set; }
        public int Count { get; set; }
        public int Sent { get; set; }
        /// <summary>
        /// Stored as given here, while SMSInOutBox computes it as Count minus Sent.
        /// </summary>
        public int NotSent { get; set; }
        public string Desc { get; set; }
        public string RecurrenceDescription { get; set; }
        public bool RecurrenceIsActive { get; set; }
        public int BlackListCount { get; set; }
        public string Mobile { get; set; }
        /// <summary>
        /// Nullable, so a row may have no cost value.
        /// </summary>
        public Nullable<int> CostAsRial { get; set; }
        public bool HasInvalidWords { get; set; }
        public bool IsCustomerClubSend { get; set; }
        /// <summary>
        /// Nullable here, while SMSInOutBox stores it as a plain bool.
        /// </summary>
        public Nullable<bool> RefundProcessed { get; set; }
        /// <summary>
        /// A record count kept apart from the SMS Count and Sent values.
        /// </summary>
        public int TotalRecordsCount { get; set; }
        public bool DecreaseCostIsDone { get; set; }
    }
}
