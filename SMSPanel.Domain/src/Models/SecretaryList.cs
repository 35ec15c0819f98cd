/*
 * Flat list row for a Secretary that shows its sender and receiver as number strings instead of
 * line IDs, plus its title, content, date range and active flag.
 */
using System;

namespace SMSPanel.Domain.Models
{
    public class SecretaryList
    {
        public int ID { get; set; }
        public string Title { get; set; }
        public string SenderNumber { get; set; }
        public string ReceiverNumber { get; set; }
        public string Content { get; set; }
        public DateTime StartDateTime { get; set; }
        public DateTime EndDateTime { get; set; }
        public bool IsActive { get; set; }
    }
}
