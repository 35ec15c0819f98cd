/*
 * Carries only a reply message body and its status, with no user or identity fields.
 */
using SMSPanel.Domain.Enums;

namespace SMSPanel.Domain.Models
{
    public class DeviceReplyMessageStatusModel
    {
        public DeviceReplyMessageStatus MessageStatus { get; set; }
        public string MessageBody { get; set; }
    }
}
