/*
 * Pairs a user email with a count of pending SMS items.
 */
namespace SMSPanel.Domain.Models
{
    public class PendingSMSNotification
    {
        public string UserEmail { get; set; }
        public int PendingCount { get; set; }
    }
}
