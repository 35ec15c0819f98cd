/*
 * Flat row for listing batch sends; unlike CorrespondingSend it stores the sent count as a field
 * and shows the sender as a number string rather than a line key.
 */
using SMSPanel.Domain.Enums;
using System;

namespace SMSPanel.Domain.Models
{
    public class CorrespondingSendList
    {
        public int ID { get; set; }
        public string Title { get; set; }
        public DateTime? ActionDateTime { get; set; }
        public string SenderNumber { get; set; }
        public string Content { get; set; }
        public int TotalNumbersCount { get; set; }
        public int BlackListNumbersCount { get; set; }
        public int InvalidNumbersCount { get; set; }
        public int SendNumbersCount { get; set; }
        public SMSStatus Status { get; set; }
        public string Description { get; set; }
    }
}
