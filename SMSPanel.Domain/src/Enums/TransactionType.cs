using System.ComponentModel;

namespace SMSPanel.Domain.Enums
{
    /// <summary>
    /// نوع تراکنش
    /// </summary>
    public enum TransactionType
    {
        /// <summary>
        /// هیچکدام
        /// </summary>
        [Description("")]
        None = -10,

        /// <summary>
        /// ارسال پیام
        /// </summary>
        [Description("ارسال پیامک")]
        SendSms = 1,

        /// <summary>
        /// فیش بانکی
        /// </summary>
        [Description("فیش بانکی")]
        BankReceipt = 2,

        /// <summary>
        /// شارژ کاربر
        /// </summary>
        [Description("شارژ کاربر")]
        ManualCharge = 3,

        /// <summary>
        /// شارژ الکترونیک
        /// </summary>
        [Description("شارژ الکترونیک")]
        ElectronicCharge = 4,
        
        /// <summary>
        /// مرجوعی ارسال ناموفق پیامک
        /// </summary>
        [Description("مرجوعی ارسال ناموفق پیامک")]
        RefundFailedSms = 5,

        /// <summary>
        /// ارسال دکل ایرانسل
        /// </summary>
        [Description("ارسال دکل ایرانسل")]
        IrancellBts = 6,

        /// <summary>
        /// ارسال سن و جنسیت
        /// </summary>
        [Description("ارسال سن و جنسیت")]
        AgeAndSexSend = 7,

        /// <summary>
        /// ارسال هوشمند
        /// </summary>
        [Description("ارسال هوشمند")]
        IntelligentSend = 8,

        /// <summary>
        /// ارسال متناظر
        /// </summary>
        [Description("ارسال متناظر")]
        CorrespondingSend = 9,

        /// <summary>
        /// خرید خط
        /// </summary>
        [Description("خرید خط")]
        PurchaseSmsLine = 10,

        /// <summary>
        /// شارژ هدیه
        /// </summary>
        [Description("شارژ هدیه")]
        GiftCredit = 11,
        
        /// <summary>
        /// خرید اپلیکیشن ذخیره شماره
        /// </summary>
        [Description("خرید اپلیکیشن ذخیره شماره")]
        PurchaseSMSTabApp = 12,

        /// <summary>
        /// شارژ نماینده ناشی از سود پیامک کاربر
        /// </summary>
        [Description("شارژ نماینده ناشی از سود پیامک کاربر")]
        ResellerChargeOnSendingSMSByUser = 13,

        /// <summary>
        /// بازگشت اعتبار باقیمانده ارسال
        /// </summary>
        [Description("بازگشت اعتبار باقیمانده ارسال")]
        RefundEntityCreditRemain = 14,

        /// <summary>
        /// شارژ پیامک
        /// </summary>
        [Description("شارژ پیامک")]
        SmsCharge = 15,

        /// <summary>
        /// شارژ نماینده ناشی از سود پیامک کاربر
        /// </summary>
        [Description("شارژ نماینده ناشی از سود پیامک کاربر")]
        Increased = ResellerChargeOnSendingSMSByUser,

        /// <summary>
        /// شارژ نماینده ناشی از سود ارسال پیامک کاربر از وب سرویس
        /// </summary>
        [Description("شارژ نماینده ناشی از سود پیامک کاربر")]
        WebServiceSend = ResellerChargeOnSendingSMSByUser,

        /// <summary>
        /// مرجوعی ارسال ناموفق پیامک
        /// </summary>
        [Description("مرجوعی ارسال ناموفق پیامک")]
        RefundUnDelivered = RefundFailedSms,
    }
}
