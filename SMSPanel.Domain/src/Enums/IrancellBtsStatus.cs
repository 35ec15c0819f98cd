/*
 * Tracks the review of an Irancell BTS request: waiting for confirmation, accepted or rejected.
 */
using System.ComponentModel;

namespace SMSPanel.Domain.Enums
{
    public enum IrancellBtsStatus
    {
        [Description("")]
        None = -10,
        [Description("منتظر تایید")]
        WaitingForConfirm = 1,
        [Description("تایید شده")]
        Accepted = 2,
        [Description("رد شده")]
        Rejected = 3,
    }
}
