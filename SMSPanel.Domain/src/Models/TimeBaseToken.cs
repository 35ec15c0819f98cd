/*
 * Stores an issued token tied to a user Guid, a session key and a number, stamped with its
 * creation time.
 */
using System;
using SMSPanel.Domain.Abstract;

namespace SMSPanel.Domain.Models
{
    public class TimeBaseToken : CommonModelEntity
    {
        public long ID { get; set; }
        public string Token { get; set; }
        public Guid UserId { get; set; }
        public DateTime CreateDateTime { get; set; }
        public string UniqueSessionKey { get; set; }
        public string Number { get; set; }
    }
}
