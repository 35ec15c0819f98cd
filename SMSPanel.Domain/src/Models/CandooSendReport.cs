/*
 * Holds one report row that pairs an SMS route id with a count of messages for that route.
 */
namespace SMSPanel.Domain.Models
{
    public class CandooSendReport
    {
        public int SmsRouteId { get; set; }

        public int SmsCount { get; set; }
    }
}
