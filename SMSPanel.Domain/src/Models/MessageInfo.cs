using SMSPanel.Domain.Enums;
using System;

namespace SMSPanel.Domain.Models
{
    /// <summary>
    /// One message row of a user's inbox or outbox as returned by dbo.uspSMSInOutBox_GetMessages_Temp
    /// (see EFSMSInOutBoxRepository.GetMessages); SetMessageIsRead takes the ID back.
    /// </summary>
    public class MessageInfo
    {
        public int ID { get; set; }
        public SMSDirectionType DirectionType { get; set; }
        public string SenderNumber { get; set; }
        public string ReceiverNumber { get; set; }
        public string Content { get; set; }
        public DateTime? ActionDateTime { get; set; }
        public SMSStatus Status { get; set; }
        public bool IsRead { get; set; }
    }
}
