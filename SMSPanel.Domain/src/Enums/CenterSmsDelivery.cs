/*
 * Lists message states with Persian display texts. None is -10 with an empty text, and the others
 * use 1 to 18 except 4 and 16.
 */
using System.ComponentModel;

namespace SMSPanel.Domain.Enums
{
    public enum CenterSmsDelivery
    {
        [Description("")]
        None = -10,
        [Description("در انتظار تایید")]
        PendingConfirm = 1,
        [Description("در صف ارسال")]
        PendingQueue = 2,
        [Description("در حال ارسال")]
        PendingSending = 3,
        [Description("پایان ارسال")]
        EndOfSend = 5,
        [Description("در حال گزارش گیری")]
        Reporting = 6,
        [Description("ارسال شده")]
        Sent = 7,
        /// <summary>
        /// Sent17 has the same text as Sent, so codes 17 and 7 display the same way. NotDelivered18
        /// does the same for code 8.
        /// </summary>
        [Description("ارسال شده")]
        Sent17 = 17,
        [Description("نرسیده به گوشی")]
        NotDelivered = 8,
        [Description("نرسیده به گوشی")]
        NotDelivered18 = 18,
        [Description("رسیده به گوشی")]
        Delivered = 9,
        [Description("برگشتی")]
        Returned = 10,
        [Description("ارسال نشده")]
        NotSend = 11,
        [Description("رد شده")]
        Rejected = 12,
        [Description("متوقف شده")]
        Stopped = 13,
        [Description("اختلال مخابراتی")]
        TelecomFail = 14,
        [Description("بازگشتی اپراتور")]
        OperatorReturn = 15,
    }
}
