/*
 * Maps each Armaghan delivery status number to a member and a Persian label held in a
 * DescriptionAttribute, which reflection can read back for display.
 */
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;


namespace SMSPanel.Domain.Enums
{
    /// <summary>
    /// None and Sent share the same label. InQueue is 0, so default(ArmaghanSmsDelivery) reads as
    /// queued, not None.
    /// </summary>
    public enum ArmaghanSmsDelivery
    {
        /// <summary>
        /// At -10, None lies outside the 0 to 14 range that the other members use.
        /// </summary>
        [Description("ارسال شده")]
        None = -10,

        [Description("در صف ارسال")]
        InQueue = 0,

        [Description("ارسال شده")]
        Sent = 1,

        [Description("رسیده به گوشی")]
        Delivered = 2,

        [Description("نرسیده به گوشی")]
        UnDelivered = 3,

        [Description("نامشخص")]
        Unknown = 4,

        [Description("رسیده یه سرویس AR")]
        Accepted = 5,

        [Description("پیام از سمت اپراتور cancel شده است")]
        CanceledByOperator = 6,

        [Description("پیام از سمت اپراتور expire شده است")]
        ExpireByOperator = 7,

        [Description("پیام از سمت اپراتور reject شده است")]
        RejectedByOperator = 8,

        /// <summary>
        /// No member has the value 9, so casting 9 to this enum gives a value that Enum.IsDefined
        /// rejects and that has no label.
        /// </summary>
        [Description("در لیست سیاه قرار دارد")]
        BlackList = 10,

        [Description("نامعین")]
        Undetermined = 11,

        [Description("در انتظار")]
        Wating = 12,

        [Description("ثبت الگو")]
        RecordPattern = 13,

        [Description("پذیرفته شده توسط فرستنده مجازی")]
        VirtualSenderAccepted = 14,
    }
}
