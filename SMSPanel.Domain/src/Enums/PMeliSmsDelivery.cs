/*
 * Maps the delivery states of the PMeli path to Persian labels.
 */
using System.ComponentModel;

namespace SMSPanel.Domain.Enums
{
    public enum PMeliSmsDelivery
    {
        /// <summary>
        /// None's label means sent, the same text that Sent at 18 carries, so the two members
        /// display alike.
        /// </summary>
        [Description("ارسال شده")]
        None = -10,
        /// <summary>
        /// SendToOperator is 0, so default(PMeliSmsDelivery) is this state and not None.
        /// </summary>
        [Description("ارسال به اپراتور")]
        SendToOperator = 0,
        [Description("ارسال به مخابرات")]
        SendToTelecom = 1,
        [Description("رسیده به گوشی")]
        SendSuccessfully = 2,
        [Description("نرسیده به گوشی")]
        Failed = 3,
        [Description("لیست سیاه")]
        BlackList = 4,
        [Description("رسیده به مخابرات")]
        Pending = 5,
        [Description("نامشخص")]
        Unknown = 6,
        [Description("ارسال نشده")]
        ErrorInSend = 7,
        [Description("در حال تحویل دادن به مقصد")]
        Delivering = 8,
        [Description("در صف ارسال")]
        PendingInQueue = 9,
        [Description("وضعیت جدید")]
        NewState = 10,
        [Description("در صف اپراتور")]
        PendingInOperator = 11,
        [Description("منقضی")]
        Expired = 12,
        /// <summary>
        /// Values skip 13, 15 to 17 and 20 to 26; casting a skipped number gives an undefined
        /// member with no label.
        /// </summary>
        [Description("در حال ارسال به مخابرات")]
        SendingToTelecom = 14,
        [Description("ارسال شده")]
        Sent = 18,
        [Description("حذف پیام")]
        Deleted = 19,
        [Description("ردشده")]
        Rejected = 27,
        [Description("غیرقابل تحویل")]
        Undeliverable = 28
    }
}
