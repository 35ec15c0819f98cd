/*
 * Result codes for calls to one provider's send service, grouped in a region. Success is 0, so
 * default(AsanakSmsStatus) equals Success, and a missing result must be set to None explicitly.
 */
using System.ComponentModel;

namespace SMSPanel.Domain.Enums
{
    public enum AsanakSmsStatus
    {
        [Description("")]
        None = -10,

        #region Consts

        [Description("فراخواني موفق")]
        //Success
        Success = 0,

        /// <summary>
        /// Codes 2 and 3 concern the account: insufficient credit and an inactive user.
        /// </summary>
        [Description("اعتبار ناکافي")]
        //NoCredit
        NoCredit = 2,

        [Description("کاربر غيرفعال")]
        //UserInactive
        UserInactive = 3,

        /// <summary>
        /// Codes 11 to 19 reject the request itself: missing or invalid source and target numbers,
        /// empty content, a wrong parameter count or length, and unassigned encoding.
        /// </summary>
        [Description("مشخص نبودن شماره مبدا")]
        //UnAssignedSourceNumber
        UnAssignedSourceNumber = 11,

        [Description("مبدا نامعتبر")]
        //InvalidSourceNumber
        InvalidSourceNumber = 12,

        [Description("مشخص نبودن شماره مقصد")]
        //UnAssignedTargetNumber
        UnAssignedTargetNumber = 13,

        [Description("مقصد نامعتبر")]
        //InvalidTargetNumber
        InvalidTargetNumber = 14,

        [Description("مشخص نبودن متن پيام")]
        //ContentIsEmpty
        ContentIsEmpty = 15,

        [Description("تعداد نادرست پارامترها")]
        //InvalidParamterCount
        InvalidParamterCount = 16,

        [Description("عدم رعايت تعداد مجاز در يک فراخواني")]
        //InvalidLength
        InvalidLength = 17,

        [Description("عدم اختصاص کدينگ")]
        //UnAssignedEncoding
        UnAssignedEncoding = 18,

        [Description("غیر معتبر بودن شماره مقصد")]
        //InvalidTargetNumberCharacters
        InvalidTargetNumberCharacters = 19,

        /// <summary>
        /// Codes 20 to 22 cover a blocked recipient, an unknown message id and too many reports
        /// requested, and 31 covers an invalid time parameter.
        /// </summary>
        [Description("غير مجاز بودن ارسال پيامک به گيرنده")]
        //Blocked
        Blocked = 20,

        [Description("نامشخص بودن شناسه پيام")]
        //UnknownSmsId
        UnknownSmsId = 21,

        [Description("تجاوز از حداکثر تعداد مجاز گزارش")]
        //ExceedMaximumAllowableNumberReported
        ExceedMaximumAllowableNumberReported = 22,

        [Description("نامعتبر بودن پارامتر زمان")]
        //InvalidTimeParameter
        InvalidTimeParameter = 31,

        /// <summary>
        /// Codes from 500 up are server-side: overload, an internal error whose label asks for a
        /// retry, and a plain internal error.
        /// </summary>
        [Description("شلوغي بيش از حد سرور")]
        //ServerIsBusy
        ServerIsBusy = 501,

        [Description("خطاي داخلي، درخواست مجدد")]
        //Reapply
        Reapply = 502,

        [Description("خطاي داخلي")]
        //InternallError
        InternallError = 503

        #endregion
    }
}
