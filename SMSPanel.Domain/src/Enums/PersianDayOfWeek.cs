using System;
using System.ComponentModel;

namespace SMSPanel.Domain.Enums
{
    /// <summary>
    /// Days of the Persian week, Saturday first, one bit each so that a weekly recurrence can hold
    /// several days in one value (TaskRecurrence.WeeklySelectedDays).
    /// </summary>
    [Flags]
    public enum PersianDayOfWeek
    {
        [Description("شنبه")] Saturday = 1,
        [Description("یکشنبه")] Sunday = 2,
        [Description("دوشنبه")] Monday = 4,
        [Description("سه شنبه")] Tuesday = 8,
        [Description("چهارشنبه")] Wednesday = 16,
        [Description("پنجشنبه")] Thursday = 32,
        [Description("جمعه")] Friday = 64,
    }
}
