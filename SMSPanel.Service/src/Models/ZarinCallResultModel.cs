/*
 * Holds a message ID string and an error message string.
 */
namespace SMSPanel.Service.Models
{
    public class ZarinCallResultModel
    {
        public string MessageID { get; set; }

        public string ErrorMessage { get; set; }
    }
}
