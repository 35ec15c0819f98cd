/*
 * Pairs an ID string with a Mobile string for one send result.
 */
namespace SMSPanel.Service.Models
{
    public class CandooSendResultModel
    {
        public string ID { get; set; }
        public string Mobile { get; set; }
    }
}
