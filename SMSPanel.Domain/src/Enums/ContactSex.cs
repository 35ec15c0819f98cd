/*
 * Records a contact's sex; Unknown is a real value 3, distinct from the -10 None.
 */
using System.ComponentModel;

namespace SMSPanel.Domain.Enums
{
    public enum ContactSex
    {
        [Description("-")]
        None = -10,
        [Description("مرد")]
        Male = 1,
        [Description("زن")]
        Female = 2,
        [Description("نامشخص")]
        Unknown = 3
    }
}
