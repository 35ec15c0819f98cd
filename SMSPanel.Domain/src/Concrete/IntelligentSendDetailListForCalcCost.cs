/*
 * Carries one SMS detail's ID, number, content, language and sender as plain settable properties.
 */
using SMSPanel.Common.Enums;

namespace SMSPanel.Domain.Concrete
{
    public class IntelligentSendDetailListForCalcCost
    {
        public long SmsDetailId { get; set; }
        public string Number { get; set; }
        public string Content { get; set; }
        public SMSLang Lang { get; set; }
        public string Sender { get; set; }
    }
}
