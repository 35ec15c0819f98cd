/*
 * Mobile line type filter with the same value layout as the gender enum. Permanent is 0, so
 * default(AgeAndSexSendMobileType) is Permanent rather than None.
 */
using System.ComponentModel;

namespace SMSPanel.Domain.Enums
{
    public enum AgeAndSexSendMobileType
    {
        [Description("-")]
        None = -10,

        [Description("دائمی")]
        Permanent = 0,

        [Description("اعتباری")]
        Credit = 1,
        
        [Description("هردو")]
        Both = 2,

        [Description("خالی")]
        Empty = 3,

        [Description("تعیین نشده")]
        NotSet = 4
    }
}
