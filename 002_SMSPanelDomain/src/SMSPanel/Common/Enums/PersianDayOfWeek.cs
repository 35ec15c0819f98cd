using System;
using System.ComponentModel;

namespace SMSPanel.Common.Enums
{
    /// <summary>
    /// Days of the Persian week as flags, Saturday first, so a weekly schedule can hold any set of
    /// days in one value.
    /// </summary>
    [Flags]
    public enum PersianDayOfWeek
    {
        [Description("شنبه")]
        Saturday = 1,
        [Description("یکشنبه")]
        Sunday = 2,
        [Description("دوشنبه")]
        Monday = 4,
        [Description("سه شنبه")]
        Tuesday = 8,
        [Description("چهارشنبه")]
        Wednesday = 16,
        [Description("پنجشنبه")]
        Thursday = 32,
        [Description("جمعه")]
        Friday = 64
    }
}
