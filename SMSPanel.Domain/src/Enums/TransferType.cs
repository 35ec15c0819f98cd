using System.ComponentModel;

namespace SMSPanel.Domain.Enums
{
    /// <summary>
    /// نوع انتقال متن
    /// </summary>
    public enum TransferType
    {
        /// <summary>
        /// هیچکدام
        /// </summary>
        [Description("-")]
        None=-10,
        /// <summary>
        /// انتقال پیامک
        /// </summary>
        [Description("انتقال پیامک")]
        Number=1,
        /// <summary>
        /// ایمیل پیامک
        /// </summary>
        [Description("ایمیل پیامک")]
        Email = 2,
        /// <summary>
        /// انتقال ترافیک
        /// </summary>
        [Description("انتقال ترافیک")]
        PushUrl=3
    }
}
