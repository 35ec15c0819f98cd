/*
 * Delivery statuses for one provider, with explicit, non-contiguous values so a numeric status
 * casts straight to a member. Declaration order doesn't matter, but renumbering a member changes
 * which code maps to it.
 */
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;


namespace SMSPanel.Domain.Enums
{
    public enum ArianTellSmsDelivery
    {
        /// <summary>
        /// None and Sent share the same Description label, so the displayed text alone cannot tell
        /// them apart.
        /// </summary>
        [Description("ارسال شده")]
        None = -10,
        
        [Description("رسیده به گوشی")]
        Delivered = 1,

        [Description("نرسیده به گوشی")]
        UnDelivered = 2,

        [Description("ارسال به اپراتور")]
        Accepted = 3,

        [Description("دریافت توسط اپراتور")]
        ReceivedByUpstream = 4,

        [Description("خطا در ارسال")]
        ErrorInSending = 7,

        [Description("منتظر ارسال")]
        WaitingForSend = 8,

        [Description("ارسال شده")]
        Sent = 9,

        [Description("ارسال نشده")]
        NotSent = 10,

        [Description("در حال ارسال")]
        IsSending = 12,

        [Description("لیست سیاه")]
        BlackList = 14,

        [Description("در لیست سیاه آرین تل")]
        BlackListTable = 30,

        [Description("نامشخص")]
        Unknown = 32,

        [Description("در مسیر است و وضعیت نهایی مشخص نیست")]
        Enroute = 33,

        [Description("غیرقابل تحویل")]
        Undeliverable = 34,

        /// <summary>
        /// گیرنده معتبر نیست
        /// </summary>
        [Description("گیرنده معتبر نیست")]
        InvalidMobile = 27,

        /// <summary>
        /// Archived, Timeout and PagerMessageStatusMoreThan4HourReceived sit at 100 and above,
        /// apart from all the lower status codes.
        /// </summary>
        [Description("آرشیو شده")]
        Archived = 100,

        [Description("فیلتر شده")]
        Filtered = 15,

        [Description("پاسخی از اپراتور دریافت نشد")]
        Timeout = 101,

        [Description("پیام تضمینی - دریافت بیش از 4 ساعت")]
        PagerMessageStatusMoreThan4HourReceived = 102
    }
}
