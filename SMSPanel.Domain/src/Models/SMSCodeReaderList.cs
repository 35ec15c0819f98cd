/*
 * Holds a flat row for listing code readers. It carries the sender and receiver as number strings,
 * counts of codes and respondents, dates, the active flag, approval status and description.
 */
using System;

namespace SMSPanel.Domain.Models
{
    public class SMSCodeReaderList
    {
        public int ID { get; set; }
        public string Title { get; set; }
        public string ReceiverNumber { get; set; }
        public string SenderNumber { get; set; }
        public int CodeCount { get; set; }
        public int RespondentCount { get; set; }
        public DateTime StartDateTime { get; set; }
        public DateTime EndDateTime { get; set; }
        public bool IsActive { get; set; }
        /// <summary>
        /// Not nullable here, unlike on SMSCodeReader, so whatever fills this row must supply a
        /// status value.
        /// </summary>
        public Enums.DeviceReplyMessageStatus ApprovalStatus { get; set; }
        public string Description { get; set; }
    }
}
