/*
 * Report row pairing a date string with long page count and cost totals.
 */
namespace SMSPanel.Domain.DTO
{
    public class WebServiceReport
    {
        public string Date { get; set; }
        public long PageCount { get; set; }
        public long Cost { get; set; }
    }
}
