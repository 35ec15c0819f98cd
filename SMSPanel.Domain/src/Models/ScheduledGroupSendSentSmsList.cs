/*
 * Holds one sent message: its outbox id, its text and its send time.
 */
using System;

namespace SMSPanel.Domain.Models
{
   public class ScheduledGroupSendSentSmsList
    {
        public int SmsOutboxId { get; set; }
        public string SmsText { get; set; }
        public DateTime SentDateTime { get; set; }
    }
}
