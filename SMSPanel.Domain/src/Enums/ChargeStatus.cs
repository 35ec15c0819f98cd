/*
 * Tracks a charge through pending, approved, not approved or paid, each with a Persian label.
 */
using System.ComponentModel;

namespace SMSPanel.Domain.Enums
{
    public enum ChargeStatus
    {
        [Description("-")]
        None = -10,

        [Description("در حال انتظار")]
        Pending = 1,
        [Description("تایید شده")]
        Approved = 2,
        [Description("تایید نشده")]
        NotApproved = 3,
        [Description("پرداخت شده")]
        Paid = 4
    }
}
