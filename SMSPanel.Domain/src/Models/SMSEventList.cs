/*
 * Holds a flat SMS event row for listing, with the sender as a number string instead of a line id.
 */
using System;
using SMSPanel.Domain.Enums;

namespace SMSPanel.Domain.Models
{
    public class SMSEventList
    {
        public int ID { get; set; }
        public string Title { get; set; }
        public string SenderNumber { get; set; }
        public string Content { get; set; }
        public TimeSpan SendTime { get; set; }
        public PhoneBookEventType EventType { get; set; }
        public bool IsActive { get; set; }
    }
}
