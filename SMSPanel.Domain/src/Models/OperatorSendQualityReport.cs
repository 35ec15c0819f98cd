/*
 * Holds one quality row per route number: how many were sent, how many were delivered, and a
 * delivered percent that is stored as given and not computed here.
 */
namespace SMSPanel.Domain.Models
{
    public class OperatorSendQualityReport
    {
        public string RouteNumber { get; set; }
        public decimal SendCount { get; set; }
        public decimal DeliveredCount { get; set; }
        public decimal DeliveredPercent { get; set; }
    }
}
