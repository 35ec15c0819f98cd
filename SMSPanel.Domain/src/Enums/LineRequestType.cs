/*
 * Says whether a requested line is normal, fixed, or taken from the main head line.
 */
using System.ComponentModel;

namespace SMSPanel.Domain.Enums
{
    public enum LineRequestType
    {
        [Description("-")]
        None = -10,

        [Description("عادی")]
        Normal = 1,
        [Description("خط ثابت")]
        FixedLine = 2,
        [Description("سرشاخه اصلی")]
        FromHead = 3
    }
}
