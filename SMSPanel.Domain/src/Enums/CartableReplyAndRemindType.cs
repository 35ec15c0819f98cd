/*
 * Marks a cartable entry as a reminder for follow-up or as a reply.
 */
using System.ComponentModel;

namespace SMSPanel.Domain.Enums
{
    public enum CartableReplyAndRemindType
    {
        [Description("-")]
        None = -10,

        [Description("پیگیری")]
        Remind = 1,
        [Description("پاسخ")]
        Reply = 2
    }
}
