/*
 * Carries one user's name, summed profit and record count for a report.
 */
namespace SMSPanel.Domain.Models
{
    public class UserProfitReport
    {
        public string UserName { get; set; }
        public decimal TotalProfits { get; set; }
        public int TotalRecordsCount { get; set; }
    }
}
