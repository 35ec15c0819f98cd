/*
 * Says whether a group holds inbox, outbox or scheduled messages, with None at -10.
 */
using System.ComponentModel;

namespace SMSPanel.Domain.Enums
{
    public enum GroupType
    {
        [Description("")]
        None = -10,

        [Description("پیام دریافتی")]
        InboxMessage = 1,
        [Description("پیام ارسالی")]
        OutboxMessage = 2,
        [Description("پیام زماندار")]
        ScheduleMessage = 3
    }
}
