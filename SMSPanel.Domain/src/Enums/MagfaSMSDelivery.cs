/*
 * Maps the delivery codes of the Magfa path to Persian labels.
 */
using System.ComponentModel;

namespace SMSPanel.Domain.Enums
{
    public enum MagfaSMSDelivery
    {
        [Description("")]
        None = -10,
        [Description("غیر قابل پیگیری")]
        NotSent = -1,
        [Description("نامشخص")]
        Unknown = 0,
        [Description("رسیده به گوشی")]
        Delivered = 1,
        [Description("نرسیده به گوشی")]
        NotDelivered = 2,
        /// <summary>
        /// Codes 1, 2, 8 and 16 are powers of two, but with no Flags attribute they are separate
        /// states, not bits to combine.
        /// </summary>
        [Description("رسیده به مخابرات")]
        RecievedITC = 8,
        [Description("نرسیده به مخابرات")]
        NotRecievedITC = 16
    }
}
