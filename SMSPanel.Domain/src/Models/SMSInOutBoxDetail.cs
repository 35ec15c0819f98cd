/*
 * One recipient row of an outbox: its number, cost, send status, delivery code and reference id.
 * It is tied to its parent both by SMSInOutBox_ID and by the SMSInOutBox navigation property.
 */
using System;
using SMSPanel.Domain.Abstract;
using SMSPanel.Domain.Enums;

namespace SMSPanel.Domain.Models
{
    public class SMSInOutBoxDetail : CommonModelEntity
    {
        public long ID { get; set; }

        public int SMSInOutBox_ID { get; set; }

        public string Number { get; set; }

        public int Delivery { get; set; }

        public DateTime? SendTime { get; set; }

        public decimal Cost { get; set; }

        public string RefId { get; set; }

        public SMSSendStatus SendStatus { get; set; }

        public virtual SMSInOutBox SMSInOutBox { get; set; }

        public long? WebServiceOutboxDetailId { get; set; }

    }
}
