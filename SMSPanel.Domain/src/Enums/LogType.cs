/*
 * Splits log entries into admin logs and user logs, with None at -10.
 */
using System.ComponentModel;

namespace SMSPanel.Domain.Enums
{
    public enum LogType
    {
        [Description("")]
        None = -10,

        [Description("مدیریتی")]
        Admin = 1,
        [Description("کاربری")]
        User = 2
    }
}
