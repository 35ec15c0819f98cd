/*
 * Gives the time unit, minute or hour, for spacing a gradual send.
 */
using System.ComponentModel;

namespace SMSPanel.Domain.Enums
{
    public enum GradualSendUnit
    {
        [Description("")]
        None = -10,
        [Description("دقیقه")]
        Minute = 1,
        [Description("ساعت")]
        Hour = 2
    }
}
