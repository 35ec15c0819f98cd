/*
 * Slim copy of SMSInOutBoxDetail that holds only the keys, number, delivery code and reference id,
 * with the same names and types.
 */
using SMSPanel.Domain.Abstract;
using SMSPanel.Domain.Enums;

namespace SMSPanel.Domain.Models
{
   public class SMSInOutBoxDetailDeliveryModel
    {
        public long ID { get; set; }

        public int SMSInOutBox_ID { get; set; }

        public string Number { get; set; }

        public int Delivery { get; set; }

        public string RefId { get; set; }
    }
}
