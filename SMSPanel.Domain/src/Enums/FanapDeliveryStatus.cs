/*
 * Maps the delivery status codes of the Fanap path to Persian labels, using negative, zero and
 * sparse positive values.
 */
using System.ComponentModel;

namespace SMSPanel.Domain.Enums
{
    public enum FanapDeliveryStatus
    {
        /// <summary>
        /// None has no Description attribute, so a lookup that reads the attribute finds no label
        /// here, unlike every other member of this enum.
        /// </summary>
        None = -10,
        [Description("حذف شده")]
        Deleted = -2,
        [Description("پیام یافت نشد آرشیو شده")]
        Archived = -1,
        /// <summary>
        /// NoStatus is 0, which is also default(FanapDeliveryStatus); Deleted and Archived sit
        /// below it at -2 and -1.
        /// </summary>
        [Description("بدون وضعیت")]
        NoStatus = 0,
        [Description("رسیده به گوشی")]
        Delivered = 1,
        [Description("نرسیده به گوشی")]
        UnDelivered = 2,
        [Description("ارسال نشده به مخابرات")]
        NotSentITC = 3,
        [Description("ارسال شده به مخابرات")]
        SentITC = 4,
        [Description("لیست سیاه مخابرات")]
        BlackList = 5,
        [Description("ارسال شده به اپراتور")]
        SentOperator = 8,
        /// <summary>
        /// Values skip 6, 7, 13 and 15; casting a skipped number gives an undefined member with no
        /// label.
        /// </summary>
        [Description("بازگشت هزینه به دلیل ترافیک مخابرات")]
        RefundCost = 9,
        [Description("در صف ارسال")]
        InQueue = 10,
        [Description("اسپم")]
        Spam = 11,
        [Description("اکسپایر")]
        Expired = 12,
        [Description("ریجکت شده")]
        Rejected = 14,
        [Description("نرسیده به مخابرات")]
        NotReceivedITC = 16,
        [Description("بدون وضعیت دلیوربیس")]
        UnDeliverable = 17,
        [Description("پاسخی از اپراتور دریافت نشد")]
        Timeout = 18,
        [Description("پیام تضمینی - دریافت بیش از 4 ساعت")]
        PagerMessageStatusMoreThan4HourReceived = 19,
        [Description("فیلتر شده")]
        Filtered = 20
    }
}
