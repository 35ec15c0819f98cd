/*
 * Holds a row for managing a code reader's message approval: the title, user name, reply and
 * respondent message strings, approval status and description.
 */
namespace SMSPanel.Domain.Models
{
    public class SMSCodeReaderMessageStatusManagment
    {
        public int ID { get; set; }
        public string Title { get; set; }
        public string UserName { get; set; }
        public string ReplyMessages { get; set; }
        public string RespondentMessages { get; set; }

        public Enums.DeviceReplyMessageStatus ApprovalStatus { get; set; }
        public string Description { get; set; }
    }
}
