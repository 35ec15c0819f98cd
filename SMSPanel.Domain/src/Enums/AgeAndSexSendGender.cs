/*
 * Gender filter values. Since Female is 0, default(AgeAndSexSendGender) is Female, so None at -10
 * must be set explicitly.
 */
using System.ComponentModel;

namespace SMSPanel.Domain.Enums
{
    public enum AgeAndSexSendGender
    {
        [Description("-")]
        None = -10,

        [Description("زن")]
        Female = 0,

        [Description("مرد")]
        Male = 1,

        [Description("هردو")]
        Both = 2,

        [Description("خالی")]
        Empty = 3,

        [Description("تعیین نشده")]
        NotSet = 4
    }
}
