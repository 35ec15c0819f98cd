/*
 * Result row pairing an outbox ID and a detail ID with the recipient number.
 */
using System;

namespace SMSPanel.Domain.Models
{
    public class SaveBulk_SMS_WebService_OutBox
    {
        public int Id { get; set; }

        public Int32 WebServiceOutboxId { get; set; }

        public Int64 SMS_WebService_OutBox_DetailId { get; set; }

        public String Number { get; set; }
    }
}
