/*
 * Holds a reply's sender number and body, plus the receiving user's name and phone book ID.
 */
namespace SMSPanel.Domain.Models
{
    public class SMSQrReplyMessageInfoModel
    {
        public string FromNumber { get; set; }
        public string MessageBody { get; set; }
        public string ReceiverUserName { get; set; }
        public int CurrUserPhoneBookId { get; set; }
    }
}
