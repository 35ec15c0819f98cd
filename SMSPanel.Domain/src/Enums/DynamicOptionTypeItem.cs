/*
 * Tags dynamic options as state or city entries, with separate NewState and NewCity members at 3
 * and 4.
 */
using System.ComponentModel;

namespace SMSPanel.Domain.Enums
{
    public enum DynamicOptionTypeItem
    {
        [Description("")]
        None = -10,
        [Description("استان")]
        State = 1,
        [Description("شهر")]
        City = 2,
        [Description("استان جدید")]
        NewState = 3,
        [Description("شهر جدید")]
        NewCity = 4,
    }
}
