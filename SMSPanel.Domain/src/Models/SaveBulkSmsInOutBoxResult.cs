/*
 * Result row pairing an Id with a web-service outbox ID and a 64-bit detail ID.
 */
using System;

namespace SMSPanel.Domain.Models
{
    public class SaveBulkSmsInOutBoxResult
    {
        public int Id { get; set; }
        public Int32 WebServiceOutboxId { get; set; }
        public Int64 SmsInOutBoxDetailId { get; set; }
    }
}
