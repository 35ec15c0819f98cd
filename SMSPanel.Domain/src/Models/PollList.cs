/*
 * Flat row for poll listings: the receiving line appears as its number text, and options and
 * respondents appear only as counts.
 */
using System;

namespace SMSPanel.Domain.Models
{
    public class PollList
    {
        public int ID { get; set; }
        public string Title { get; set; }
        public string ReceiverNumber { get; set; }
        public int OptionCount { get; set; }
        public int RespondentCount { get; set; }
        public DateTime StartDateTime { get; set; }
        public DateTime EndDateTime { get; set; }
        public bool IsActive { get; set; }
    }
}
