/*
 * Bundles a DataTable of SMS details with a BatchRefIdPublishModel and the queue, routing key and
 * exchange names used to publish it.
 */
using System.Data;

namespace SMSPanel.Service.Models
{
    public class SmsDetailsPublishModel
    {
        public DataTable DetailsData { get; set; }
        public BatchRefIdPublishModel BatchRefIdModel { get; set; }
        public string QueueName { get; set; }
        public string RouteKey { get; set; }
        public string ExchangeName { get; set; }
    }
}
