/*
 * Defines the entity kinds that tag panel records, each carrying a Persian Description label that
 * can be read back through reflection. Members 1 through 46 hold distinct values, None sits apart
 * at -10, and the last three members are aliases that reuse the values of earlier send kinds.
 */
using System.ComponentModel;

namespace SMSPanel.Domain.Enums
{
    /// <summary>
    /// Entity kinds used to tag records across the panel, such as logs and permissions, with a
    /// Persian label each.
    /// </summary>
    public enum EntityType
    {
        /// <summary>
        /// These numbers are persisted, so append new members at the end and never renumber
        /// existing ones.
        /// </summary>
        [Description("")]
        None = -10,
        /// <summary>
        /// Numbering starts at 1, so default(EntityType), which is 0, matches no member, and an
        /// uninitialised field is neither None nor Public.
        /// </summary>
        [Description("عمومی")]
        Public = 1,
        [Description("داشبورد")]
        Dashboard = 2,
        [Description("کارتابل")]
        Cartable = 3,
        [Description("کنترل پنل مدیریتی")]
        AdminPanel = 4,
        [Description("کاربر")]
        User = 5,
        [Description("دفترچه تلفن")]
        PhoneBook = 6,
        [Description("تراکنش مالی")]
        Transaction = 7,
        [Description("شارژ پنل")]
        Charge = 8,
        [Description("درخواست")]
        Ticket = 9,
        [Description("پیام")]
        Message = 10,
        [Description("موجودیت")]
        Entity = 11,
        [Description("ریز موجودیت")]
        SubEntity = 12,
        [Description("گروه تعرفه")]
        TariffCategory = 13,
        [Description("تعرفه")]
        Tariff = 14,
        [Description("قیمت تعرفه")]
        TariffPrice = 15,
        [Description("بسته")]
        Product = 16,
        [Description("بانک شماره")]
        BankContact = 17,
        [Description("تنظیمات")]
        Setting = 18,
        [Description("پیامک")]
        SmsInOutBox = 19,
        [Description("محتوا")]
        Content = 20,
        [Description("منشی پیامک")]
        Secretary = 21,
        [Description("ارسال مدارک")]
        UserDocument = 22,
        [Description("انتقال پیامک")]
        Transfer = 23,
        [Description("کد خوان")]
        SmsCodeReader = 24,
        [Description("نظر سنجی")]
        Poll = 25,
        [Description("ارسال هوشمند")]
        IntelligentSend = 26,
        [Description("ارسال متناظر")]
        CorrespondingSend = 27,
        [Description("ارسال دکل ایرانسل")]
        IrancellBts = 28,
        [Description("ارسال سن و جنسیت")]
        AgeAndSexSend = 29,
        [Description("متون سریع")]
        FrequentTopic = 30,
        /// <summary>
        /// SpecialList is labelled as the blacklist.
        /// </summary>
        [Description("لیست سیاه")]
        SpecialList = 31,
        [Description("پیامک مناسبت")]
        SmsEvent = 32,
        [Description("ایمیل پیامک")]
        EmailSms = 33,
        [Description("انتقال ترافیک")]
        TransferTraffic = 34,
        [Description("سفارش خط")]
        LineRequest = 35,
        [Description("تعرفه خط")]
        LineTariff = 36,
        [Description("قیمت تعرفه خط")]
        LineTariffPrice = 37,
        [Description("منشی هوشمند پیامک")]
        IntelligentSecretary = 38,
        [Description("اضافه به لیست")]
        AddToPhoneBook = 39,
        [Description("درخواست تمدید پنل")]
        RenewPanelRequest = 40,
        [Description("ارسال سیم کارت")]
        SimCardSend = 41,
        [Description("ارسال زماندار")]
        TimingSend = 42,
        [Description("باشگاه مشتریان")]
        CustomerClub = 43,
        /// <summary>
        /// The label reads "order for the number-saving app".
        /// </summary>
        [Description("سفارش اپلیکیشن ذخیره شماره")]
        SMSTabAppRequest = 44,
        [Description("پیامک صوتی")]
        VoiceSms = 45,
        /// <summary>
        /// The label reads "smart business card".
        /// </summary>
        [Description("کارت ویزیت هوشمند")]
        MagicQR = 46,
        /// <summary>
        /// RegionalSend is only another name for 27, so it compares equal to CorrespondingSend and
        /// cannot appear as a separate case beside it in a switch. Converting 27 to text may yield
        /// either name, so the label is kept identical and a lookup by value gives the same text
        /// whichever name is found.
        /// </summary>
        [Description("ارسال متناظر")]
        RegionalSend = CorrespondingSend,
        /// <summary>
        /// SmsTextCorrespondingSend is a third name for 27. Enum.GetValues lists 27 once per name,
        /// so code that enumerates the members sees duplicates.
        /// </summary>
        [Description("ارسال متناظر")]
        SmsTextCorrespondingSend = CorrespondingSend,
        /// <summary>
        /// SmsTextIntelligentSend shares 26 with IntelligentSend. As with the other aliases,
        /// parsing either name yields 26, and storing the value keeps only the number, not which
        /// name was used.
        /// </summary>
        [Description("ارسال هوشمند")]
        SmsTextIntelligentSend = IntelligentSend,
    }
}
