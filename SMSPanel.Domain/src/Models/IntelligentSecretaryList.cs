using System;

namespace SMSPanel.Domain.Models
{
    /// <summary>
    /// List row for auto-reply secretaries, as returned by dbo.uspIntelligentSecretaries_List.
    /// TotalNumbersCount is the number of keyword replies loaded for the secretary.
    /// </summary>
    public class IntelligentSecretaryList
    {
        public int ID { get; set; }
        public string Title { get; set; }
        public string SenderNumber { get; set; }
        public string ReceiverNumber { get; set; }
        public DateTime StartDateTime { get; set; }
        public DateTime EndDateTime { get; set; }
        public int TotalNumbersCount { get; set; }
        public bool IsActive { get; set; }
    }
}
