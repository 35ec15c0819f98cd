/*
 * Chooses how a mobile number filter matches: contains, starts with, ends with, or not equal.
 */
using System.ComponentModel;

namespace SMSPanel.Domain.Enums
{
    public enum MobileNumberFilterType
    {
        [Description("-")]
        None = -10,

        [Description("شامل")]
        Include = 1,
        [Description("شروع با")]
        StartWith = 2,
        [Description("پایان با")]
        EndWith = 3,
        [Description("مخالف")]
        NotEqual = 4
    }
}
