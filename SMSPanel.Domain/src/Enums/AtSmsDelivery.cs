/*
 * Lists message send and delivery states, each with a Persian Description for display. None is -10
 * with an empty text, apart from the other members, which run from 1 to 36 without gaps. The
 * values cover handset delivery (1 to 2), operator hand-off (3 to 5), sending and preparation
 * states (6 to 20), and request validation errors (21 to 28). They also cover storage,
 * blacklist-table, status-request and network outcomes (29 to 36).
 */
using System.ComponentModel;

namespace SMSPanel.Domain.Enums
{
    public enum AtSmsDelivery
    {
        [Description("")]
        None = -10,
        [Description("پیامک باموفقیت ارسال و توسط گوشی دریافت شد")]
        Delivered = 1,
        [Description("به گوشی نرسیده است")]
        UnDelivered = 2,
        [Description("پیامک به اپراتور ارسال شده")]
        Accepted = 3,
        [Description("به اپراتور رسیده")]
        ReceivedByUpstream = 4,
        [Description("توسط اپراتور رد شده")]
        Rejected = 5,
        [Description("پیامک توسط رسور دریافت نشد")]
        NotReceiveByServer = 6,
        [Description("در ارسال پیامک خطا رخ داده است")]
        ErrorInSending = 7,
        [Description("منتظر ارسال")]
        WaitingForSend = 8,
        [Description("رسال شده")]
        Sent = 9,
        [Description(" ارسال نشده")]
        NotSent = 10,
        [Description("منقضی")]
        Expired = 11,
        [Description("در حال ارسال")]
        IsSending = 12,
        [Description(" کنسل شده")]
        IsCanceled = 13,
        /// <summary>
        /// BlackList (14) and BlackListTable (30) are separate values with different texts; the
        /// text of 30 says the number is present in the blacklist table.
        /// </summary>
        [Description("لیست سیاه")]
        BlackList = 14,
        [Description("متن پیامک فیلتر میباشد")]
        SmsIsFilter = 15,
        [Description("حذف شده")]
        Deleted = 16,
        [Description("منتظر برای تایید")]
        WaitingForConfirmation = 17,
        [Description("کمبود اعتبار")]
        NotEnoughBalance = 18,
        [Description(" درحال آماده سازی")]
        IsPreparing = 19,
        [Description("آماده شده برای ارسال")]
        IsPreparedForSending = 20,
        [Description("عدم دسترسی")]
        AccessDenied = 21,
        [Description("متن پیام خالی است")]
        TextIsEmpty = 22,
        [Description("فرمت ورودی نامعتبر است")]
        InvalidInputFormat = 23,
        [Description("کاربر یا رمز عبور اشتباه است")]
        InvalidUserOrPassword = 24,
        [Description("متد استفاده شده نامعتبر است")]
        InvalidUsedMethod = 25,
        [Description("فرستنده معتبر نیست")]
        InvalidSender = 26,
        [Description("موبایل معتبر نیست")]
        InvalidMobile = 27,
        [Description("هیچ گیرنده ای مشخص نشده است")]
        InvalidReception = 28,
        [Description("ذخیره شد")]
        Stored = 29,
        [Description("شماره در جدول بلک لیست وجود دارد")]
        BlackListTable = 30,
        /// <summary>
        /// This text describes a request for the latest status, not a delivery outcome.
        /// </summary>
        [Description("تقاضا جهت دریافت آخرین وضعیت")]
        GetDeliveryStatus = 31,
        [Description("نامشخص")]
        Unknown = 32,
        [Description("در مسیر تحویل")]
        Enroute = 33,
        [Description(" غیر قابل تحویل")]
        Undeliverable = 34,
        [Description("پر شدن صف ارسال ")]
        MessageQueueFull = 35,
        [Description(" شبکه غیر قابل دسترس")]
        UnreachableNetwork = 36,
    }
}
