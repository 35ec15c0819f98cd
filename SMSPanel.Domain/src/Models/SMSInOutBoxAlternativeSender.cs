/*
 * Links an outbox record, by SMSInOutBoxId, to one extra sender number string.
 */
using SMSPanel.Domain.Abstract;

namespace SMSPanel.Domain.Models
{
    public class SMSInOutBoxAlternativeSender : CommonModelEntity
    {
        public int ID { get; set; }

        public int SMSInOutBoxId { get; set; }

        public string SenderNumber { get; set; }
    }
}
