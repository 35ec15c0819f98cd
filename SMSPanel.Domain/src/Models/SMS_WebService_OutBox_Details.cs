/*
 * Holds one recipient row of a web-service outbox: the number, delivery and send state, cost and
 * reference ID.
 */
using SMSPanel.Domain.Enums;
using System;

namespace SMSPanel.Domain.Models
{
    public class SMS_WebService_OutBox_Details
    {
        /// <summary>
        /// Uses a 64-bit ID, while the parent reference below is 32-bit.
        /// </summary>
        public Int64 ID { get; set; }
        public Int32 SMS_WebService_OutBox_Id { get; set; }

        public String Number { get; set; }
        public Int32 Delivery { get; set; }

        /// <summary>
        /// Nullable, so a row can exist without a send time.
        /// </summary>
        public Nullable<DateTime> SendTime { get; set; }
        public Decimal Cost { get; set; }
        public String RefId { get; set; }
            
        public SMSSendStatus SendStatus { get; set; }


        /// <summary>
        /// The parent outbox as an object, alongside the integer SMS_WebService_OutBox_Id above.
        /// </summary>
        public virtual SMS_WebService_OutBox SMSInOutBox { get; set; }


        public Nullable<Int64> WebServiceOutboxDetailId { get; set; }


    }
}
