/*
 * Pairs a long Id and a string RefId with a send status.
 */
using SMSPanel.Domain.Enums;

namespace SMSPanel.Domain.Models
{
    public class BulkWebserviceResultItem
    {
        public long Id { get; set; }
        public string RefId { get; set; }
        public SMSSendStatus SendStatus { get; set; }
    }
}
