/*
 * Three review states after None. None's Description is an empty string, not the dash used by
 * several sibling enums.
 */
using System.ComponentModel;

namespace SMSPanel.Domain.Enums
{
    public enum AgeAndSexSendStatus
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
