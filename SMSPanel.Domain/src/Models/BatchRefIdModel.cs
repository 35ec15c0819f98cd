/*
 * Carries a record id with its reference string and an integer send status.
 */
namespace SMSPanel.Domain.Models
{
    public class BatchRefIdModel
    {
        public long Id { get; set; }
        public string RefId { get; set; }
        public int SMSSendStatus { get; set; }
    }
}
