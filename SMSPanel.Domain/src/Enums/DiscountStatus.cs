/*
 * Marks a discount as enabled, disabled or expired, with None at -10 and an empty label.
 */
using System.ComponentModel;

namespace SMSPanel.Domain.Enums
{
    public enum DiscountStatus
    {
        [Description("")]
        None = -10,
        [Description("فعال")]
        Enable = 1,
        [Description("غیر فعال")]
        Disable = 2,
        [Description("منقضی شده")]
        Expired = 3
    }
}
