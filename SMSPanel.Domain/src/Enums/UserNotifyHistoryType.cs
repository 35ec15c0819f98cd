/*
 * Kinds of user notification history; the only kind is LowCredit, value 1, labelled as low charge.
 */
using System.ComponentModel;

namespace SMSPanel.Domain.Enums
{
    public enum UserNotifyHistoryType
    {
        [Description("کمبود شارژ")]
        LowCredit = 1,
    }
}
