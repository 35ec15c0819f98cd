/*
 * Holds a respondent row for listing: number, correctness, answer, a total count, and a separate
 * record count.
 */
namespace SMSPanel.Domain.Models
{
    public class SMSCodeReaderRespondentList
    {
        public string Number { get; set; }
        public bool IsCorrect { get; set; }
        public string Answer { get; set; }
        public int TotalCount { get; set; }
        public int TotalRecordsCount { get; set; }
    }
}
