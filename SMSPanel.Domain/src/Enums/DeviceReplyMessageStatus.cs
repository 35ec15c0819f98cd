/*
 * Tracks the review of reply messages from a device: pending, confirmed, not confirmed, or valid,
 * each with a Persian label.
 */
using System.ComponentModel;

namespace SMSPanel.Domain.Enums
{
    public enum DeviceReplyMessageStatus
    {
        [Description("")]
        None = -10,
        [Description("منتظر تایید")]
        Pending = 1,
        [Description("تایید شده")]
        Confirmed = 2,
        [Description("رد شده")]
        NotConfirmed = 3,
        [Description("معتبر")]
        Valid = 4,
    }
}
