/*
 * Carries just the title and text of a frequent topic.
 */
namespace SMSPanel.Domain.Models
{
    public class UserFrequentTopic
    {
        public string Title { get; set; }
        public string Text { get; set; }
    }

}
