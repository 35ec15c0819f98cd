using System;

namespace SMSPanel.Domain.Models
{
    /// <summary>
    /// List row for the rules that add received senders to a phone book group, as returned by
    /// dbo.uspAddToPhoneBooks_List.
    /// </summary>
    public class AddToPhoneBookList
    {
        public int ID { get; set; }
        public string Title { get; set; }
        public string SenderNumber { get; set; }
        public string ReceiverNumber { get; set; }
        public string GroupName { get; set; }
        public DateTime StartDateTime { get; set; }
        public DateTime EndDateTime { get; set; }
        public bool IsActive { get; set; }
    }
}
