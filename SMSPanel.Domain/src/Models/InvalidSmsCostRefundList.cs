/*
 * Holds one list row that ties an SMS id to a user name, an action date-time and a parent name
 * string, for listing cost refunds.
 */
using System;

namespace SMSPanel.Domain.Models
{
    public class InvalidSmsCostRefundList
    {
        public int SmsId { get; set; }
        public string UserName { get; set; }
        public DateTime ActionDateTime { get; set; }
        public string Parent { get; set; }
    }
}
