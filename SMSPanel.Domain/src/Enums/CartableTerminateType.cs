/*
 * Sets who may end a cartable item: the sender, the receiver, either of them, or ending by
 * forwarding.
 */
using System.ComponentModel;

namespace SMSPanel.Domain.Enums
{
    public enum CartableTerminateType
    {
        [Description("-")]
        None = -10,

        [Description("خاتمه توسط فرستنده(خودم)")]
        Sender = 1,
        [Description("خاتمه توسط گیرنده")]
        Receiver = 2,
        /// <summary>
        /// SenderOrReceiver is its own value 3, not a bitwise union of 1 and 2.
        /// </summary>
        [Description("خاتمه توسط هر دو (فرستنده یا گیرنده)")]
        SenderOrReceiver = 3,
        [Description("کار با انتقال خاتمه یابد")]
        Forwarding = 4
    }
}
