/*
 * Per-message row of a send, linking an SMSInOutBox_ID to its content, number, sender, delivery
 * code, reference ID, flash flag, page count and language. SmsStatus names the Domain.Enums type
 * with global::, so it cannot clash with a same-named type in the imported Common.Enums.
 */
using SMSPanel.Common.Enums;
using SMSPanel.Domain.Abstract;

namespace SMSPanel.Domain.Models
{
    public class IntelligentSendDetailList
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
        public SMSLang Lang { get; set; }
        public global::SMSPanel.Domain.Enums.SMSStatus SmsStatus { get; set; }
    }
}
