/*
 * Flat row that ties one recipient's detail id and number to its outbox id, language, sender and
 * message text.
 */
using SMSPanel.Common.Enums;

namespace SMSPanel.Domain.Models
{
   public class CorrespondingAndIntelligentNotSentList
   {
        public long SmsDetailId { get; set; }
        public string Number { get; set; }
        public int SmsInOutBoxId { get; set; }
        public SMSLang Lang { get; set; }
        public string Sender { get; set; }
        public string Content { get; set; }
    }
}
