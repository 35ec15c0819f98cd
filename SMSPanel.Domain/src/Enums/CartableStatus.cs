/*
 * Tracks the state of a cartable item, from not viewed through waiting for a reply, open, replied,
 * terminated, or open to follow-up.
 */
using System.ComponentModel;

namespace SMSPanel.Domain.Enums
{
    public enum CartableStatus
    {
        /// <summary>
        /// None is -10, and the real values 1 to 6 are contiguous.
        /// </summary>
        [Description("-")]
        None = -10,

        [Description("مشاهده نشده")]
        NotViewed = 1,
        [Description("منتظر پاسخ")]
        WaitingReply = 2,
        [Description("باز")]
        Open = 3,
        [Description("پاسخ داده شده")]
        Replied = 4,
        [Description("خاتمه یافته")]
        Terminated = 5,
        [Description("قابل پیگیری")]
        Followable = 6
    }
}
