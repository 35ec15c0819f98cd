/*
 * Holds one send result entry as an ID and a Mobile string.
 */
namespace SMSPanel.Service.Models
{
    public class ArmaghansendResultModel
    {
        public string ID { get; set; }

        public string Mobile { get; set; }
    }
}
