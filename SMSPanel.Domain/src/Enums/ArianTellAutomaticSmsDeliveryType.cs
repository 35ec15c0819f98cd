using System.ComponentModel;

namespace SMSPanel.Domain.Enums
{
    /// <summary>
    /// The values are not contiguous (no 0, 7, 11 or 13), so they should not be treated as an index
    /// or range. None is -10 and is kept apart from every real state, so it cannot be confused with
    /// a default zero.
    /// </summary>
    public enum ArianTellAutomaticSmsDeliveryType
    {
        /// <summary>
        /// چنین وضعیتی ممکن نمیباشد
        /// </summary>
        [Description("")]
        None = -10,

        /// <summary>
        ///رسیده به گوشی
        /// </summary>
        [Description("رسیده به گوشی")]
        Delivered = 1,

        /// <summary>
        /// نرسیده به گوشی
        /// </summary>
        [Description("نرسیده به گوشی")]
        UnDelivered = 2,

        /// <summary>
        /// منتظر ارسال 
        /// </summary>
        [Description("منتظر ارسال")]
        Accepted = 3,

        /// <summary>
        /// This member carries no XML summary, so only its Description text shows what it means.
        /// Accepted and WaitingForSend share the same display text, so a panel user cannot tell
        /// them apart by description alone.
        /// </summary>
        [Description("رسیده به مخابرات")]
        ReceivedByUpstream = 4,

        /// <summary>
        /// رد شده توسط سرویس دهنده
        /// </summary>
        [Description("رد شده توسط سرویس دهنده")]
        Rejected = 5,

        /// <summary>
        /// توسط سرور ارایان دریافت نشد
        /// </summary>
        [Description("توسط سرور دریافت نشد")]
        NotReceiveByServer = 6,

        /// <summary>
        /// منتظر ارسال
        /// </summary>
        [Description("منتظر ارسال")]
        WaitingForSend = 8,

        /// <summary>
        /// ارسال شده
        /// </summary>
        [Description("ارسال شده")]
        Sent = 9,

        /// <summary>
        /// ارسال نشده
        /// هنگامی که در تعداد ارسال و یا عدم دسترس به گوشی برای مدت زمان طولانی ریترای پیامک به اتمام برسد
        /// </summary>
        [Description("ارسال نشده")]
        NotSent = 10,

        /// <summary>
        /// این وضعیت زمان موجود می باشد که پیام فعال و امکان ریترای آن وجود داشته باشد
        /// </summary>
        [Description("در حال ارسال")]
        IsSending = 12,

        /// <summary>
        /// پیامک نهایتاً به گوشی ارسال نشده است
        /// به این معنی که پیامک دیگر قابل ریترای نمیباشد و به عنوان شماره در لیست سیاه قرار گرفته
        /// </summary>
        [Description("لیست سیاه")]
        BlackList = 14,

    }
}
