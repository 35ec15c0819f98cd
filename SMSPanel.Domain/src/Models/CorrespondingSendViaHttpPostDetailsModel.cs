/*
 * Pairs one destination number with the message text for it.
 */
namespace SMSPanel.Domain.Models
{
    public class CorrespondingSendViaHttpPostDetailsModel
    {
        public string Number { get; set; }
        public string Message { get; set; }
    }
}
