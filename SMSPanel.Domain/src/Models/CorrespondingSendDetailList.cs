/*
 * Describes one message in a batch: its content, target number, sender, delivery code, reference
 * ID, flash flag, page count, language and status.
 */
using SMSPanel.Domain.Enums;

namespace SMSPanel.Domain.Models
{
    public class CorrespondingSendDetailList
    {
        public int ID { get; set; }
        public int SMSInOutBox_ID { get; set; }
        public string Content { get; set; }
        public string Number { get; set; }
        public int Delivery { get; set; }
        public string RefId { get; set; }
        public string From { get; set; }
        public bool Flash { get; set; }
        public int Pages { get; set; }
        public Common.Enums.SMSLang Lang { get; set; }
        public SMSStatus SmsStatus { get; set; }
    }
}
