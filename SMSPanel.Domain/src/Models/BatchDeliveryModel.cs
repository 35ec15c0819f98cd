/*
 * Pairs a record Id with an integer delivery status and holds nothing else.
 */
namespace SMSPanel.Domain.Models
{
   public class BatchDeliveryModel
   {
        public long Id { get; set; }

        public int DeliveryStatus { get; set; }
   }
}
