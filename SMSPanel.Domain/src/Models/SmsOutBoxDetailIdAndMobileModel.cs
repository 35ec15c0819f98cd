/*
 * Pairs one outbox detail id with its mobile number string.
 */
namespace SMSPanel.Domain.Models
{
    public class SmsOutboxDetailIdAndMobileModel
    {
        public long SmsOutboxDetailId { get; set; }
        public string Mobile { get; set; }
    }
}
