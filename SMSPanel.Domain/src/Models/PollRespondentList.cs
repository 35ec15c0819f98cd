/*
 * Row shape for listing poll answers; the two count fields repeat on every row rather than sitting
 * on a wrapper.
 */
namespace SMSPanel.Domain.Models
{
    public class PollRespondentList
    {
        public string Number { get; set; }
        public string Answer { get; set; }
        public bool IsCorrect { get; set; }
        public int TotalCount { get; set; }
        public int TotalRecordsCount { get; set; }
    }
}
