/*
 * Holds a tracking row for a web service outbox entry, keyed by a long Id, with a nullable
 * timestamp for each step and the owner's user id.
 */
using SMSPanel.Domain.Abstract;
using System;
using System.ComponentModel.DataAnnotations;

namespace SMSPanel.Domain.Models
{
    public class WebServiceOutbox_Tracking : CommonModelEntity
    {
        [Key]
        public long Id { get; set; }
        public int WebServiceOutboxId { get; set; }

        /// <summary>
        /// A null timestamp means no time has been stored for that step yet.
        /// </summary>
        public DateTime? WebServiceOutboxInsertedDateTime { get; set; }
        public DateTime? WinServiceTakeDateTime { get; set; }
        public DateTime? SmsInOutboxInsertedDateTime { get; set; }
        public DateTime? DecreaseCostDateTime { get; set; }
        public DateTime? SendDateTime { get; set; }
        public DateTime? ErrorDateTime { get; set; }
        public int Users_Id_Owner { get; set; }
    }

}
