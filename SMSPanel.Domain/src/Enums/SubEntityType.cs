using System.ComponentModel;

namespace SMSPanel.Domain.Enums
{
    /// <summary>
    /// زیر سیستم کنترل متصل به کدام زیر سیستم SMS است
    /// </summary>
    public enum SubSystemType
    {
        /// <summary>
        /// هیچکدام
        /// </summary>
        [Description("")]
        None = -10,
        /// <summary>
        /// پنل SMS
        /// </summary>
        [Description("پنل SMS")]
        SMSPanel = 1
    }
    /// <summary>
    /// زیر زیر سیستم که کنترل ها در آن قرار گرفته اند
    /// </summary>
    public enum SubEntityType
    {
        /// <summary>
        /// هیچکدام
        /// </summary>
        [Description("")]
        None = -10,

        /// <summary>
        /// داشبورد
        /// </summary>
        [Description("داشبورد")]
        Dashboard = 1,
        /// <summary>
        /// کنترل پنل مدیریتی
        /// </summary>
        [Description("کنترل پنل مدیریتی")]
        AdminPanel = 51,
        /// <summary>
        /// کاربران
        /// </summary>
        [Description("کاربران")]
        User = 101,
        /// <summary>
        /// ایجاد کاربر
        /// </summary>
        [Description("ایجاد کاربر")]
        UserCreate = 102,
        /// <summary>
        /// ویرایش کاربر
        /// </summary>
        [Description("ویرایش کاربر")]
        UserEdit = 103,
        /// <summary>
        /// حذف کاربر
        /// </summary>
        [Description("حذف کاربر")]
        UserDelete = 104,
        /// <summary>
        /// ورود به پنل کاربر
        /// </summary>
        [Description("ورود به پنل کاربر")]
        UserPanel = 105,
        /// <summary>
        /// شمارها
        /// </summary>
        [Description("شمارها")]
        UserNumbers = 106,
        /// <summary>
        /// دسترسی ها
        /// </summary>
        [Description("دسترسی ها")]
        UserPermissions = 107,
        /// <summary>
        /// دامین ها
        /// </summary>
        [Description("دامین ها")]
        UserDomains = 108,
        /// <summary>
        /// تغییر مشخصات شخصی
        /// </summary>
        [Description("تغییر مشخصات شخصی")]
        UserEditProfile = 109,
        /// <summary>
        /// دفترچه تلفن
        /// </summary>
        [Description("دفترچه تلفن")]
        PhoneBook = 151,
        /// <summary>
        /// ایجاد مخاطب
        /// </summary>
        [Description("ایجاد مخاطب")]
        PhoneBookCreate = 152,
        /// <summary>
        /// ویرایش مخاطب
        /// </summary>
        [Description("ویرایش مخاطب")]
        PhoneBookEdit = 153,
        /// <summary>
        /// حذف مخاطب
        /// </summary>
        [Description("حذف مخاطب")]
        PhoneBookDelete = 154,
        /// <summary>
        /// درج از فایل
        /// </summary>
        [Description("درج از فایل")]
        PhoneBookInsertFromFile = 155,
        /// <summary>
        /// مدیریت گروهها
        /// </summary>
        [Description("مدیریت گروهها")]
        PhoneBookGroupManagement = 156,
        /// <summary>
        /// اضافه کردن گروه
        /// </summary>
        [Description("اضافه کردن گروه")]
        PhoneBookNewGroup = 157,
        /// <summary>
        /// پیام ها
        /// </summary>
        [Description("پیام ها")]
        Message = 201,

        /// <summary>
        /// ثبت پیام بر اساس نوع کاربر
        /// </summary>
        [Description("ثبت پیام بر اساس نوع کاربر")]
        MessageCreateForUserType = 202,
        /// <summary>
        /// ثبت پیام سراسری
        /// </summary>
        [Description("ثبت پیام سراسری")]
        MessageCreateGlobal = 203,
        /// <summary>
        /// تراکنش های مالی
        /// </summary>
        [Description("تراکنش های مالی")]
        Transaction = 251,
        /// <summary>
        /// تراکنش های مالی در پنل مدیریتی
        /// </summary>
        [Description("تراکنش های مالی در پنل مدیریتی")]
        TransactionInAdminPanel = 252,
        /// <summary>
        /// تراکنش های مالی در شارژ پنل
        /// </summary>
        [Description("تراکنش های مالی در شارژ پنل")]
        TransactionInCharge = 253,
        /// <summary>
        /// سوالات متداول
        /// </summary>
        [Description("سوالات متداول")]
        PublicFaq = 301,
        /// <summary>
        /// ابزار ها
        /// </summary>
        [Description("ابزار ها")]
        PublicTools = 302,
        /// <summary>
        /// پرداخت هزینه اپلیکیشن ذخیره موبایل
        /// </summary>
        [Description("پرداخت هزینه اپلیکیشن ذخیره موبایل")]
        SMSTabAppPayment = 303,
        /// <summary>
        /// وضعیت سلامت اپراتورها
        /// </summary>
        [Description("وضعیت سلامت اپراتورها")]
        OperatorsHealthCheck = 304,

        /// <summary>
        /// ویدئوهای آموزشی
        /// </summary>
        [Description("ویدئوهای آموزشی")]
        Educationalvideos = 305,
        /// <summary>
        /// اطلاعیه ها
        /// </summary>
        [Description("اطلاعیه ها")]
        Notifications = 306,
        /// <summary>
        /// راهنمای پنل
        /// </summary>
        [Description("راهنمای پنل")]
        SmsPanelHelp = 307,
        /// <summary>
        /// کارتابل
        /// </summary>
        [Description("کارتابل")]
        Cartable = 351,
        /// <summary>
        /// شارژ پنل
        /// </summary>
        [Description("شارژ پنل")]
        ChargePanel = 401,
        /// <summary>
        /// درخواست
        /// </summary>
        [Description("درخواست")]
        Ticket = 451,
        /// <summary>
        /// ایجاد درخواست
        /// </summary>
        [Description("ایجاد درخواست")]
        TicketCreate = 452,
        /// <summary>
        /// ویرایش درخواست
        /// </summary>
        [Description("ویرایش درخواست")]
        TicketEdit = 453,
        /// <summary>
        /// حذف درخواست
        /// </summary>
        [Description("حذف درخواست")]
        TicketDelete = 454,
        /// <summary>
        /// ثبت درخواست جدید از کارتابل
        /// </summary>
        [Description("ثبت درخواست جدید از کارتابل")]
        TicketCreateFromCartable = 455,
        /// <summary>
        /// موجودیتها
        /// </summary>
        [Description("موجودیتها")]
        Entity = 501,
        /// <summary>
        /// ایجاد موجودیتها
        /// </summary>
        [Description("ایجاد موجودیتها")]
        EntityCreate = 502,
        /// <summary>
        /// ویرایش موجودیتها
        /// </summary>
        [Description("ویرایش موجودیتها")]
        EntityEdit = 503,
        /// <summary>
        /// حذف موجودیتها
        /// </summary>
        [Description("حذف موجودیتها")]
        EntityDelete = 504,
        /// <summary>
        /// گروههای تعرفه
        /// </summary>
        [Description("گروههای تعرفه")]
        TariffCategory = 551,
        /// <summary>
        /// ایجاد گروههای تعرفه
        /// </summary>
        [Description("ایجاد گروههای تعرفه")]
        TariffCategoryCreate = 552,
        /// <summary>
        /// ویرایش گروههای تعرفه
        /// </summary>
        [Description("ویرایش گروههای تعرفه")]
        TariffCategoryEdit = 553,
        /// <summary>
        /// حذف گروههای تعرفه
        /// </summary>
        [Description("حذف گروههای تعرفه")]
        TariffCategoryDelete = 554,
        /// <summary>
        /// بسته
        /// </summary>
        [Description("بسته")]
        Product = 601,
        /// <summary>
        /// ایجاد بسته
        /// </summary>
        [Description("ایجاد بسته")]
        ProductCreate = 602,
        /// <summary>
        /// ویرایش بسته
        /// </summary>
        [Description("ویرایش بسته")]
        ProductEdit = 603,
        /// <summary>
        /// حذف بسته
        /// </summary>
        [Description("حذف بسته")]
        ProductDelete = 604,
        /// <summary>
        /// بانک شمارها
        /// </summary>
        [Description("بانک شمارها")]
        BankContact = 651,
        /// <summary>
        /// تنظیمات
        /// </summary>
        [Description("تنظیمات")]
        Setting = 701,
        /// <summary>
        /// ایجاد تنظیمات
        /// </summary>
        [Description("ایجاد تنظیمات")]
        SettingCreate = 702,
        /// <summary>
        /// ویرایش تنظیمات
        /// </summary>
        [Description("ویرایش تنظیمات")]
        SettingEdit = 703,
        /// <summary>
        /// حذف تنظیمات
        /// </summary>
        [Description("حذف تنظیمات")]
        SettingDelete = 704,
        /// <summary>
        /// ارسال پیامک
        /// </summary>
        [Description("ارسال پیامک")]
        SmsInOutBoxSendMessage = 751,
        /// <summary>
        /// ارسال منطقه ای
        /// </summary>
        [Description("ارسال منطقه ای")]
        SmsInOutBoxRegionalSend = 752,
        /// <summary>
        /// ارسال گروهی
        /// </summary>
        [Description("ارسال گروهی")]
        SmsInOutBoxGroupSend = 753,
        /// <summary>
        /// پیامهای ارسالی و دریافتی
        /// </summary>
        [Description("پیامهای ارسالی و دریافتی")]
        SmsInOutBoxSendAndRecieves = 754,
        /// <summary>
        /// پیامهای دریافتی
        /// </summary>
        [Description("پیامهای دریافتی")]
        SmsInOutBoxInbox = 755,
        /// <summary>
        /// پیامهای ارسالی
        /// </summary>
        [Description("پیامهای ارسالی")]
        SmsInOutBoxOutbox = 756,
        /// <summary>
        /// ارسال سریع پیامک
        /// </summary>
        [Description("ارسال سریع پیامک")]
        SmsInOutBoxQuickSend = 757,
        /// <summary>
        /// ارسال گروهی از دفترچه تلفن
        /// </summary>
        [Description("ارسال گروهی از دفترچه تلفن")]
        SmsInOutBoxGroupSendFromPhoneBook = 758,
        /// <summary>
        /// ارسال گروهی از فایل متنی یا اکسل
        /// </summary>
        [Description("ارسال گروهی از فایل متنی یا اکسل")]
        SmsInOutBoxFileSendFromPhoneBook = 759,
        /// <summary>
        /// مدیریت ارسال انبوه
        /// </summary>
        [Description("مدیریت ارسال انبوه")]
        SmsInOutBoxBulkSendManagement = 760,
        /// <summary>
        /// ارسال به کد پستی
        /// </summary>
        [Description("ارسال به کد پستی")]
        SmsInOutBoxPostalCodeSend = 761,
        /// <summary>
        /// ارسال VAS
        /// </summary>
        [Description("ارسال VAS")]
        SmsInOutBoxVasSend = 762,
        /// <summary>
        /// پیامک مکان محور
        /// </summary>
        [Description("پیامک مکان محور")]
        BTS = 763,
        /// <summary>
        /// مدیریت محتوا
        /// </summary>
        [Description("مدیریت محتوا")]
        ContentManagement = 801,
        /// <summary>
        /// تعرفه پیامک در پنل کاربری
        /// </summary>
        [Description("تعرفه پیامک در پنل کاربری")]
        TariffPriceListInUserPanel = 851,
        /// <summary>
        /// منشی پیامک
        /// </summary>
        [Description("منشی پیامک")]
        Secretary = 901,
        /// <summary>
        /// ایجاد منشی پیامک
        /// </summary>
        [Description("ایجاد منشی پیامک")]
        SecretaryCreate = 902,
        /// <summary>
        /// ویرایش منشی پیامک
        /// </summary>
        [Description("ویرایش منشی پیامک")]
        SecretaryEdit = 903,
        /// <summary>
        /// حذف منشی پیامک
        /// </summary>
        [Description("حذف منشی پیامک")]
        SecretaryDelete = 904,
        /// <summary>
        /// ارسال مدارک
        /// </summary>
        [Description("ارسال مدارک")]
        UserDocument = 951,
        /// <summary>
        /// ایجاد ارسال مدارک
        /// </summary>
        [Description("ایجاد ارسال مدارک")]
        UserDocumentCreate = 952,
        /// <summary>
        /// ویرایش ارسال مدارک
        /// </summary>
        [Description("ویرایش ارسال مدارک")]
        UserDocumentEdit = 953,
        /// <summary>
        /// حذف ارسال مدارک
        /// </summary>
        [Description("حذف ارسال مدارک")]
        UserDocumentDelete = 954,
        /// <summary>
        /// انتقال پیامک
        /// </summary>
        [Description("انتقال پیامک")]
        Transfer = 1001,
        /// <summary>
        /// ایجاد انتقال پیامک
        /// </summary>
        [Description("ایجاد انتقال پیامک")]
        TransferCreate = 1002,
        /// <summary>
        /// ویرایش انتقال پیامک
        /// </summary>
        [Description("ویرایش انتقال پیامک")]
        TransferEdit = 1003,
        /// <summary>
        /// حذف انتقال پیامک
        /// </summary>
        [Description("حذف انتقال پیامک")]
        TransferDelete = 1004,
        /// <summary>
        /// کد خوان
        /// </summary>
        [Description("کد خوان")]
        SMSCodeReader = 1051,
        /// <summary>
        /// ایجاد کدخوان
        /// </summary>
        [Description("ایجاد کدخوان")]
        SMSCodeReaderCreate = 1052,
        /// <summary>
        /// ویرایش کدخوان
        /// </summary>
        [Description("ویرایش کدخوان")]
        SMSCodeReaderEdit = 1053,
        /// <summary>
        /// حذف کدخوان
        /// </summary>
        [Description("حذف کدخوان")]
        SMSCodeReaderDelete = 1054,
        /// <summary>
        /// مدیریت کدها
        /// </summary>
        [Description("مدیریت کدها")]
        ManageCode = 1055,
        /// <summary>
        /// ایجاد کد
        /// </summary>
        [Description("ایجاد کد")]
        ManageCodeCreate = 1056,
        /// <summary>
        /// ویرایش کد
        /// </summary>
        [Description("ویرایش کد")]
        ManageCodeEdit = 1057,
        /// <summary>
        /// حذف کد
        /// </summary>
        [Description("حذف کد")]
        ManageCodeDelete = 1058,
        /// <summary>
        /// خروجی به اکسل
        /// </summary>
        [Description("خروجی به اکسل")]
        ManageCodeExportToExcel = 1059,
        /// <summary>
        /// درج کد ها از فایل اکسل
        /// </summary>
        [Description("درج کد ها از فایل اکسل")]
        GenerateCode = 1060,
        /// <summary>
        /// قرعه کشی
        /// </summary>
        [Description("قرعه کشی")]
        SMSCodeReaderLottery = 1061,
        /// <summary>
        /// ایجاد قرعه کشی
        /// </summary>
        [Description("ایجاد قرعه کشی")]
        SMSCodeReaderLotteryGenerate = 1062,
        /// <summary>
        /// خروجی به اکسل قرعه کشی
        /// </summary>
        [Description("خروجی به اکسل قرعه کشی")]
        SMSCodeReaderLotteryExportToExcel = 1063,
        /// <summary>
        /// پاسخ دهندگان
        /// </summary>
        [Description("پاسخ دهندگان")]
        ShowRespondent = 1064,
        /// <summary>
        /// خروجی به اکسل پاسخ دهندگان
        /// </summary>
        [Description("خروجی به اکسل پاسخ دهندگان")]
        ShowRespondentExportToExcel = 1065,
        /// <summary>
        /// نظرسنجی
        /// </summary>
        [Description("نظرسنجی")]
        Poll = 1101,
        /// <summary>
        /// ایجاد نظرسنجی
        /// </summary>
        [Description("ایجاد نظرسنجی")]
        PollCreate = 1102,
        /// <summary>
        /// ویرایش نظرسنجی
        /// </summary>
        [Description("ویرایش نظرسنجی")]
        PollEdit = 1103,
        /// <summary>
        /// حذف نظرسنجی
        /// </summary>
        [Description("حذف نظرسنجی")]
        PollDelete = 1104,
        /// <summary>
        /// مدیریت گزینه ها
        /// </summary>
        [Description("مدیریت گزینه ها")]
        PollOption = 1105,
        /// <summary>
        /// ایجاد گزینه
        /// </summary>
        [Description("ایجاد گزینه")]
        PollOptionCreate = 1106,
        /// <summary>
        /// ویرایش گزینه
        /// </summary>
        [Description("ویرایش گزینه")]
        PollOptionEdit = 1107,
        /// <summary>
        /// حذف گزینه
        /// </summary>
        [Description("حذف گزینه")]
        PollOptionDelete = 1108,
        /// <summary>
        /// قرعه کشی
        /// </summary>
        [Description("قرعه کشی")]
        PollLottery = 1109,
        /// <summary>
        /// ایجاد قرعه کشی
        /// </summary>
        [Description("ایجاد قرعه کشی")]
        PollLotteryGenerate = 1110,
        /// <summary>
        /// خروجی به اکسل قرعه کشی
        /// </summary>
        [Description("خروجی به اکسل قرعه کشی")]
        PollLotteryExportToExcel = 1111,
        /// <summary>
        /// پاسخ دهندگان
        /// </summary>
        [Description("پاسخ دهندگان")]
        PollShowRespondent = 1112,
        /// <summary>
        /// خروجی به اکسل پاسخ دهندگان
        /// </summary>
        [Description("خروجی به اکسل پاسخ دهندگان")]
        PollShowRespondentExportToExcel = 1113,
        /// <summary>
        /// ارسال هوشمند
        /// </summary>
        [Description("ارسال هوشمند")]
        IntelligentSend = 1151,
        /// <summary>
        /// ایجاد ارسال هوشمند
        /// </summary>
        [Description("ایجاد ارسال هوشمند")]
        IntelligentSendCreate = 1152,
        /// <summary>
        /// حذف ارسال هوشمند
        /// </summary>
        [Description("حذف ارسال هوشمند")]
        IntelligentSendDelete = 1153,
        /// <summary>
        /// جزییات ارسال هوشمند
        /// </summary>
        [Description("جزییات ارسال هوشمند")]
        IntelligentSendDetails = 1154,
        /// <summary>
        /// خروجی به اکسل جزییات ارسال هوشمند
        /// </summary>
        [Description("خروجی به اکسل جزییات ارسال هوشمند")]
        IntelligentSendDetailsExportToExcel = 1155,
        /// <summary>
        /// ارسال متناظر
        /// </summary>
        [Description("ارسال متناظر")]
        CorrespondingSend = 1201,
        /// <summary>
        /// ایجاد ارسال متناظر
        /// </summary>
        [Description("ایجاد ارسال متناظر")]
        CorrespondingSendCreate = 1202,
        /// <summary>
        /// حذف ارسال متناظر
        /// </summary>
        [Description("حذف ارسال متناظر")]
        CorrespondingSendDelete = 1203,
        /// <summary>
        /// جزییات ارسال متناظر
        /// </summary>
        [Description("جزییات ارسال متناظر")]
        CorrespondingSendDetails = 1204,
        /// <summary>
        /// خروجی به اکسل جزییات ارسال متناظر
        /// </summary>
        [Description("خروجی به اکسل جزییات ارسال متناظر")]
        CorrespondingSendDetailsExportToExcel = 1205,
        /// <summary>
        /// تعرفه
        /// </summary>
        [Description("تعرفه")]
        Tariff = 1251,
        /// <summary>
        /// ایجاد تعرفه
        /// </summary>
        [Description("ایجاد تعرفه")]
        TariffCreate = 1252,
        /// <summary>
        /// ویرایش تعرفه
        /// </summary>
        [Description("ویرایش تعرفه")]
        TariffEdit = 1253,
        /// <summary>
        /// حذف تعرفه
        /// </summary>
        [Description("حذف تعرفه")]
        TariffDelete = 1254,
        /// <summary>
        ///  ریز موجودیت
        /// </summary>
        [Description("ریز موجودیت")]
        SubEntity = 1301,
        /// <summary>
        /// ایجاد ریز موجودیت
        /// </summary>
        [Description("ایجاد ریز موجودیت")]
        SubEntityCreate = 1302,
        /// <summary>
        /// ویرایش ریز موجودیت
        /// </summary>
        [Description("ویرایش ریز موجودیت")]
        SubEntityEdit = 1303,
        /// <summary>
        /// حذف ریز موجودیت
        /// </summary>
        [Description("حذف ریز موجودیت")]
        SubEntityDelete = 1304,
        /// <summary>
        /// ارسال دکل ایرانسل
        /// </summary>
        [Description("ارسال دکل ایرانسل")]
        IrancellBts = 1351,
        /// <summary>
        /// ایجاد ارسال دکل ایرانسل
        /// </summary>
        [Description("ایجاد ارسال دکل ایرانسل")]
        IrancellBtsCreate = 1352,
        /// <summary>
        /// حذف ارسال دکل ایرانسل
        /// </summary>
        [Description("حذف ارسال دکل ایرانسل")]
        IrancellBtsDelete = 1353,
        /// <summary>
        /// ارسال سن و جنسیت
        /// </summary>
        [Description("ارسال سن و جنسیت")]
        AgeAndSexSend = 1401,
        /// <summary>
        /// ایجاد ارسال سن و جنسیت
        /// </summary>
        [Description("ایجاد ارسال سن و جنسیت")]
        AgeAndSexSendCreate = 1402,
        /// <summary>
        /// حذف ارسال سن و جنسیت
        /// </summary>
        [Description("حذف ارسال سن و جنسیت")]
        AgeAndSexSendDelete = 1403,
        /// <summary>
        /// بروز رسانی ارسال سن و جنسیت
        /// </summary>
        [Description("بروز رسانی ارسال سن و جنسیت")]
        AgeAndSexSendRefresh = 1404,
        /// <summary>
        /// جزییات ارسال سن و جنسیت
        /// </summary>
        [Description("جزییات ارسال سن و جنسیت")]
        AgeAndSexSendDetails = 1405,
        /// <summary>
        /// متون سریع
        /// </summary>
        [Description("متون سریع")]
        FrequentTopic = 1451,
        /// <summary>
        /// ایجاد متون سریع
        /// </summary>
        [Description("ایجاد متون سریع")]
        FrequentTopicCreate = 1452,
        /// <summary>
        /// ویرایش متون سریع
        /// </summary>
        [Description("ویرایش متون سریع")]
        FrequentTopicEdit = 1453,
        /// <summary>
        /// حذف متون سریع
        /// </summary>
        [Description("حذف متون سریع")]
        FrequentTopicDelete = 1454,
        /// <summary>
        /// لیست سیاه
        /// </summary>
        [Description("لیست سیاه")]
        SpecialList = 1501,
        /// <summary>
        /// ایجاد لیست سیاه
        /// </summary>
        [Description("ایجاد لیست سیاه")]
        SpecialListCreate = 1502,
        /// <summary>
        /// ویرایش لیست سیاه
        /// </summary>
        [Description("ویرایش لیست سیاه")]
        SpecialListEdit = 1503,
        /// <summary>
        /// حذف لیست سیاه
        /// </summary>
        [Description("حذف لیست سیاه")]
        SpecialListDelete = 1504,
        /// <summary>
        /// پیامک مناسبت
        /// </summary>
        [Description("پیامک مناسبت")]
        SMSEvent = 1551,
        /// <summary>
        /// ایجاد پیامک مناسبت
        /// </summary>
        [Description("ایجاد پیامک مناسبت")]
        SMSEventCreate = 1552,
        /// <summary>
        /// ویرایش پیامک مناسبت
        /// </summary>
        [Description("ویرایش پیامک مناسبت")]
        SMSEventEdit = 1553,
        /// <summary>
        /// حذف پیامک مناسبت
        /// </summary>
        [Description("حذف پیامک مناسبت")]
        SMSEventDelete = 1554,
        /// <summary>
        /// ایمیل پیامک
        /// </summary>
        [Description("ایمیل پیامک")]
        EmailSMS = 1601,
        /// <summary>
        /// ایجاد ایمیل پیامک
        /// </summary>
        [Description("ایجاد ایمیل پیامک")]
        EmailSMSCreate = 1602,
        /// <summary>
        /// ویرایش ایمیل پیامک
        /// </summary>
        [Description("ویرایش ایمیل پیامک")]
        EmailSMSEdit = 1603,
        /// <summary>
        /// حذف ایمیل پیامک
        /// </summary>
        [Description("حذف ایمیل پیامک")]
        EmailSMSDelete = 1604,
        /// <summary>
        /// انتقال ترافیک
        /// </summary>
        [Description("انتقال ترافیک")]
        TransferTraffic = 1651,
        /// <summary>
        /// ایجاد انتقال ترافیک
        /// </summary>
        [Description("ایجاد انتقال ترافیک")]
        TransferTrafficCreate = 1652,
        /// <summary>
        /// ویرایش انتقال ترافیک
        /// </summary>
        [Description("ویرایش انتقال ترافیک")]
        TransferTrafficEdit = 1653,
        /// <summary>
        /// حذف انتقال ترافیک
        /// </summary>
        [Description("حذف انتقال ترافیک")]
        TransferTrafficDelete = 1654,
        /// <summary>
        /// سفارش خط
        /// </summary>
        [Description("سفارش خط")]
        LineRequest = 1701,
        /// <summary>
        /// ثبت سفارش خط
        /// </summary>
        [Description("ثبت سفارش خط")]
        LineRequestCreate = 1702,
        /// <summary>
        /// ثبت سفارش خط ثابت
        /// </summary>
        [Description("ثبت سفارش خط ثابت")]
        LineRequestFixLineCreate = 1703,
        /// <summary>
        /// حذف سفارش خط
        /// </summary>
        [Description("حذف سفارش خط")]
        LineRequestDelete = 1704,
        /// <summary>
        /// پرداخت
        /// </summary>
        [Description("پرداخت")]
        LineRequestPayment = 1705,
        /// <summary>
        /// تعرفه خط
        /// </summary>
        [Description("تعرفه خط")]
        LineTariff = 1751,
        /// <summary>
        /// ایجاد تعرفه خط
        /// </summary>
        [Description("ایجاد تعرفه خط")]
        LineTariffCreate = 1752,
        /// <summary>
        /// ویرایش تعرفه خط
        /// </summary>
        [Description("ویرایش تعرفه خط")]
        LineTariffEdit = 1753,
        /// <summary>
        /// حذف تعرفه خط
        /// </summary>
        [Description("حذف تعرفه خط")]
        LineTariffDelete = 1754,
        /// <summary>
        /// قیمت تعرفه خط
        /// </summary>
        [Description("قیمت تعرفه خط")]
        LineTariffPrice = 1801,
        /// <summary>
        /// ایجاد قیمت تعرفه خط
        /// </summary>
        [Description("ایجاد قیمت تعرفه خط")]
        LineTariffPriceCreate = 1802,
        /// <summary>
        /// ویرایش قیمت تعرفه خط
        /// </summary>
        [Description("ویرایش قیمت تعرفه خط")]
        LineTariffPriceEdit = 1803,
        /// <summary>
        /// حذف قیمت تعرفه خط
        /// </summary>
        [Description("حذف قیمت تعرفه خط")]
        LineTariffPriceDelete = 1804,

        /// <summary>
        ///منشی هوشمند پیامک
        /// </summary>
        [Description("منشی هوشمند پیامک")]
        IntelligentSecretary = 1851,
        /// <summary>
        /// ایجاد منشی هوشمند پیامک
        /// </summary>
        [Description("ایجاد منشی هوشمند پیامک")]
        IntelligentSecretaryCreate = 1852,
        /// <summary>
        /// ویرایش منشی هوشمند پیامک
        /// </summary>
        [Description("ویرایش منشی هوشمند پیامک")]
        IntelligentSecretaryEdit = 1853,
        /// <summary>
        /// حذف منشی هوشمند پیامک
        /// </summary>
        [Description("حذف منشی هوشمند پیامک")]
        IntelligentSecretaryDelete = 1854,

        /// <summary>
        /// اضافه به لیست
        /// </summary>
        [Description("اضافه به لیست")]
        AddToPhoneBook = 1901,
        /// <summary>
        /// ایجاد اضافه به لیست
        /// </summary>
        [Description("ایجاد اضافه به لیست")]
        AddToPhoneBookCreate = 1902,
        /// <summary>
        /// ویرایش اضافه به لیست
        /// </summary>
        [Description("ویرایش اضافه به لیست")]
        AddToPhoneBookEdit = 1903,
        /// <summary>
        /// حذف اضافه به لیست
        /// </summary>
        [Description("حذف اضافه به لیست")]
        AddToPhoneBookDelete = 1904,

        /// <summary>
        /// تمدید پنل
        /// </summary>
        [Description("تمدید پنل")]
        RenewPanelRequest = 1951,
        /// <summary>
        /// پرداخت تمدید پنل
        /// </summary>
        [Description("پرداخت تمدید پنل")]
        RenewPanelRequestPayment = 1952,

        /// <summary>
        /// خرید خط خدماتی
        /// </summary>
        [Description("خرید خط خدماتی")]
        PurchaseServiceSmsLine = 2001,
        /// <summary>
        /// حذف خرید خط خدماتی
        /// </summary>
        [Description("حذف خرید خط خدماتی")]
        PurchaseServiceSmsLineDelete = 2002,

        /// <summary>
        /// ارسال سریع از سیم کارت
        /// </summary>
        [Description("ارسال سریع از سیم کارت")]
        SimCardSendQuick = 2051,

        /// <summary>
        /// ارسال گروهی از سیم کارت
        /// </summary>
        [Description("ارسال گروهی از سیم کارت")]
        SimCardSendGroup = 2052,
        /// <summary>
        /// ارسال منطقه ای از سیم کارت
        /// </summary>
        [Description("ارسال منطقه ای از سیم کارت")]
        SimCardSendRegional = 2053,
        /// <summary>
        /// ارسال کد پستی از سیم کارت
        /// </summary>
        [Description("ارسال کد پستی از سیم کارت")]
        SimCardSendPostalCode = 2054,
        /// <summary>
        /// ارسال پیامک مناسبت از سیم کارت
        /// </summary>
        [Description("ارسال پیامک مناسبت از سیم کارت")]
        SimCardSendSmsEvent = 2055,
        /// <summary>
        /// ارسال منشی هوشمند از سیم کارت
        /// </summary>
        [Description("ارسال منشی هوشمند از سیم کارت")]
        SimCardSendIntelligentSecretary = 2056,
        /// <summary>
        /// ارسال متناظر از سیم کارت
        /// </summary>
        [Description("ارسال متناظر از سیم کارت")]
        SimCardSendCorrespondingSend = 2057,
        /// <summary>
        /// ارسال هوشمند از سیم کارت
        /// </summary>
        [Description("ارسال هوشمند از سیم کارت")]
        SimCardSendIntelligentSend = 2058,

        /// <summary>
        /// پیامک زماندار
        /// </summary>
        [Description("پیامک زماندار")]
        TimingScheduledGroupSend = 2101,

        /// <summary>
        /// پیامک سررسید
        /// </summary>
        [Description("پیامک سررسید")]
        TimingUsanceGroupSend = 2102,

        /// <summary>
        /// خرید خط خدماتی
        /// </summary>
        [Description("خرید خط خدماتی")]
        CustomerClubPurchaseLine = 2151,

        /// <summary>
        /// مخاطبین باشگاه مشتریان
        /// </summary>
        [Description("مخاطبین باشگاه مشتریان")]
        CustomerClubContacts = 2152,

        /// <summary>
        /// ارسال پیامک به مخاطبین
        /// </summary>
        [Description("ارسال پیامک به مخاطبین")]
        CustomerClubGroupSend = 2153,

        /// <summary>
        /// ارسال پیامک
        /// </summary>
        [Description("ارسال پیامک")]
        SmsInOutBoxLoadOpenMap = 2201,

        /// <summary>
        /// رهگیری پیام های وب سرویس
        /// </summary>
        [Description("رهگیری پیام های وب سرویس")]
        WebServiceMessageTracking = 2202,

        /// <summary>
        /// مدیریت فایل های صوتی
        /// </summary>
        [Description("مدیریت فایل های صوتی")]
        VoiceFileManagement = 2251,

        /// <summary>
        /// کارت ویزیت هوشمند مجیک
        /// </summary>
        [Description("کارت ویزیت هوشمند مجیک")]
        SmsQrUser = 2271,

        /// <summary>
        /// تنظیمات magiQr
        /// </summary>
        [Description("تنظیمات magiQr")]
        SmsQrSetting = 2272,
    }
}
