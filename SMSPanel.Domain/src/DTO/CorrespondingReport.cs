/*
 * Report row pairing a date string with long totals for cost and pages.
 */
namespace SMSPanel.Domain.DTO
{
    public class CorrespondingReport
    {
        public string Date { get; set; }
        public long TotalCost { get; set; }
        public long Pages { get; set; }
    }
}
