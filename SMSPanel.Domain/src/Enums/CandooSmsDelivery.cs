/*
 * Maps the delivery states reported for messages sent through the Candoo path to Persian display
 * labels.
 */
using System.ComponentModel;

namespace SMSPanel.Domain.Enums
{
    public enum CandooSmsDelivery
    {
        /// <summary>
        /// None carries a non-empty label meaning sent, so unlike most None members here it still
        /// shows text.
        /// </summary>
        [Description("ارسال شده")]
        None = -10,
        [Description("رسیده به گوشی")]
        SendSuccessfully = 1,
        [Description("رسیده به مخابرات")]
        Pending = 2,
        [Description("نرسیده به گوشی")]
        Failed = 3,
        [Description("در صف ارسال")]
        PendingInQueue = 4,
        [Description("نرسیده به مخابرات")]
        Rejected = 5,
        [Description("ارسال نشده")]
        ErrorInSend = 6,
        [Description("شناسه یافت نشد")]
        E8 = 7,
        /// <summary>
        /// Archived jumps to 10, which leaves 8 and 9 unused.
        /// </summary>
        [Description("آرشیو شده")]
        Archived = 10
    }
}
