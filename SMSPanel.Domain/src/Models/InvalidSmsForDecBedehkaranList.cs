/*
 * Holds one list row of an SMS id with its user name, send date-time and sender string.
 */
using System;

namespace SMSPanel.Domain.Models
{
    public class InvalidSmsForDecBedehkaranList
    {
        public int SmsId { get; set; }
        public string UserName { get; set; }
        public DateTime SendDateTime { get; set; }
        public string Sender { get; set; }
    }
}
