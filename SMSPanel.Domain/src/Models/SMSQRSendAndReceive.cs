/*
 * Links one SMS line to a direction value and an optional user. It holds two collections of
 * SMSQRUser, one for users in the sender role and one for users in the receiver role.
 */
using SMSPanel.Domain.Abstract;
using SMSPanel.Domain.Enums;
using System.Collections.Generic;

namespace SMSPanel.Domain.Models
{
    public class SMSQRSendAndReceive : CommonModelEntity
    {
        public int ID { get; set; }

        public int SmsLines_Id { get; set; }

        public SMSQRDirectionType sMSQRDirectionType { get; set; }

        public int? UserId { get; set; }

        public virtual SMSLine SMSLine { get; set; }

        public virtual ICollection<SMSQRUser> SMSQRSenderUsers { set; get; }

        public virtual ICollection<SMSQRUser> SMSQRReceiverUsers { set; get; }

    }

}
