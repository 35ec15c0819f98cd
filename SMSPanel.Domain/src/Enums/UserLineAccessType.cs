using System.ComponentModel;

namespace SMSPanel.Domain.Enums
{
    /// <summary>
    /// نوع دسترسی به خط
    /// </summary>
    public enum UserLineAccessType
    {
        /// <summary>
        /// هیچکدام
        /// </summary>
        [Description("")]
        None = -10,
        /// <summary>
        /// عمومی
        /// </summary>
        [Description("عمومی")]
        Public = 1,
        /// <summary>
        /// اختصاصی
        /// </summary>
        [Description("اختصاصی")]
        Dedicated = 2,

        /// <summary>
        /// اختصاصی بدون دریافت
        /// </summary>
        [Description("اختصاصی بدون دریافت")]
        DedicatedWithoutReceive = 3,
        /// <summary>
        /// خط OTP عمومی
        /// </summary>
        [Description("خط OTP عمومی")]
        OTPPublic = 4,
        /// <summary>
        /// خط OTP اختصاصی
        /// </summary>
        [Description("خط OTP اختصاصی")]
        OTPDedicated = 5
    }
}
