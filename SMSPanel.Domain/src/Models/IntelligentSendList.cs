/*
 * Summary row for listing sends, holding the sender number as text, the total, blacklist,
 * telecom-blacklist, invalid and sent counts, and the status, description and cost.
 * TelecomBlackListNumbersCount is nullable, so a missing figure stays apart from zero.
 */
using SMSPanel.Domain.Enums;
using System;

namespace SMSPanel.Domain.Models
{
    public class IntelligentSendList
    {
        public int ID { get; set; }
        public string Title { get; set; }
        public DateTime? ActionDateTime { get; set; }
        public string SenderNumber { get; set; }
        public string Content { get; set; }
        public int TotalNumbersCount { get; set; }
        public int BlackListNumbersCount { get; set; }
        public int? TelecomBlackListNumbersCount { get; set; }
        public int InvalidNumbersCount { get; set; }
        public int SendNumbersCount { get; set; }
        public SMSStatus Status { get; set; }
        public string Description { get; set; }
        public decimal Cost { get; set; }
    }
}
