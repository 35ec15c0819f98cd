/*
 * One message in a conversation view: its direction, sender, receiver, time and text, plus the
 * sender labelled with a phone book name.
 */
using System;
using SMSPanel.Domain.Enums;

namespace SMSPanel.Domain.Models
{
    public class SmsInOutBoxConversation
    {
        public SMSDirectionType ConversationType { get; set; }
        public string Sender { get; set; }
        public string SenderWithPhoneBookName { get; set; }
        public string Receiver { get; set; }
        public DateTime ActionDateTime { get; set; }
        public string Content { get; set; }

    }
}
