/*
 * Holds an ID and a Mobile string for one send result entry.
 */
namespace SMSPanel.Service.Models
{
    public class FanapSendResultModel
    {
        public string ID { get; set; }

        public string Mobile { get; set; }
    }
}
