/*
 * Pairs a delivery status code and its description with a count of phone numbers.
 */
namespace SMSPanel.Domain.Models
{
    public class ProviderHealthCheckDelivery
    {
        public int Delivery { get; set; }
        public string DeliveryDescription { get; set; }
        public int CountOfNumbers { get; set; }
    }
}
