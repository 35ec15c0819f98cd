/*
 * Maps the delivery codes of the HodHod path to Persian labels.
 */
using System.ComponentModel;

namespace SMSPanel.Domain.Enums
{
    public enum HodHodSmsDelivery
    {
        [Description("")]
        None = -10,
        [Description("در صف ارسال")]
        InQueue = 0,
        [Description("برگشت توسط پنل")]
        ReturnByPanel = 1,
        /// <summary>
        /// Codes jump from 1 to the 200 range, with Delivered at 210; InQueue is 0, which is also
        /// the default value.
        /// </summary>
        [Description("ارسال به مخابرات")]
        SendToTelecom = 200,
        [Description("نرسیده به گوشی")]
        NoDelivered = 201,
        [Description("لیست سیاه")]
        BlackList = 202,
        [Description("رسیده به گوشی")]
        Delivered = 210
    }
}
