/*
 * Flat row pairing a Keyword with its Answer and a Number string, with no relations.
 */
namespace SMSPanel.Domain.Models
{
    public class IntelligentSecretaryReplyList
    {
        public int ID { get; set; }
        public string Keyword { get; set; }
        public string Answer { get; set; }
        public string Number { get; set; }
    }
}
