/*
 * Classifies a system message as a bug report, an alert, information, or notice that a problem is
 * fixed.
 */
using System.ComponentModel;

namespace SMSPanel.Domain.Enums
{
    public enum MessageType
    {
        [Description("-")]
        None = -10,

        [Description("بروز مشکل در سامانه")]
        Bug = 1,
        [Description("هشدار")]
        Alert = 2,
        [Description("اطلاع رسانی")]
        Information = 3,
        [Description("برطرف شدن مشکل")]
        FixedProblem = 4
    }
}
