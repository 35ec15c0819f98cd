/*
 * Review state of an LBS request: waiting for confirmation (1), accepted (2) or rejected (3), with
 * None as -10 and an empty text.
 */
using System.ComponentModel;

namespace SMSPanel.Domain.Enums
{
    public enum LBSRequestStatus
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
