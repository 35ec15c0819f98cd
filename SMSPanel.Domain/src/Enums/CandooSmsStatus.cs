/*
 * Lists the status and error codes of the Candoo path, each with a Persian message suitable for
 * showing to users.
 */
using System.ComponentModel;

namespace SMSPanel.Domain.Enums
{
    public enum CandooSmsStatus
    {
        [Description("")]
        None = -10,
        /// <summary>
        /// UserOrPasswordIsEmpty is 0, which is also default(CandooSmsStatus), so an unassigned
        /// field reads as this error and not as None.
        /// </summary>
        [Description("نام کاربری و یا کلمه عبور وارد نشده است")]
        UserOrPasswordIsEmpty = 0,
        /// <summary>
        /// Values run 0, 2, 3, then 11 to 22, then 31 and 32; casting any other number gives an
        /// undefined member with no label.
        /// </summary>
        [Description("ورود تمامی پارامترها الزامیست")]
        AllParamtersRequired = 2,
        [Description("پارامتر ورودی باید از نوع رشته باشد")]
        ParameterShouldString = 3,
        [Description("دسترسی غیر مجاز به سیستم")]
        AccessDenied = 11,
        [Description("نام کاربری و یا کلمه عبور صحیح نیست")]
        UserOrPasswordIsInvalid = 12,
        /// <summary>
        /// The label states a limit of 90 recipients, but the enum itself enforces nothing; any
        /// check against that number has to be done wherever this value is produced.
        /// </summary>
        [Description("تعداد گیرندگان مشخص شده بیش از 90 گیرنده میباشد")]
        RecipientLimit = 13,
        [Description("شماره اختصاصی وارد شده نا معتبر است")]
        InvalidDedicatedNumber = 14,
        [Description("طول متن پیام بیش از حد مجاز است")]
        InvalidMessageLength = 15,
        [Description("اعتبار برای ارسال کافی نیست")]
        NoCredit = 16,
        [Description("پیام ورودی جدید خوانده نشده ای وجود ندارد")]
        NoInboxUnReadedMessage = 17,
        [Description("شناسه وارد شده پیام جهت دریافت وضعیت نامعتبر است")]
        InvalidIdForGetStatus = 18,
        [Description("شناسه وارد شده پیام جهت دریافت وضعیت وجو ندارد")]
        NoExistsIdForGetStatus = 19,
        [Description("مقدار دهی شناسه پیام الزامیست")]
        InitializeIdRequired = 20,
        [Description("مقدار دهی شماره اختصاصی مورد نظر الزامیست")]
        InitializeDedicatedNumberRequired = 21,
        [Description("شماره گیرنده نامعتبر است")]
        InvalidRecipentNumber = 22,
        [Description("متن پیام خالیست")]
        MessageIsEmpty = 31,
        [Description("متن پیامک یا شماره گیرنده نامعتبر است")]
        InvalidSmsTextOReceiverNumber = 32
    }
}
