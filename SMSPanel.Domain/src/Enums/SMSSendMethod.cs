/*
 * Lists the ways a message can be sent, each with the Persian label for that method in a
 * Description attribute from System.ComponentModel. The members are plain numbers, not bit flags,
 * so one value names exactly one method.
 */
using System.ComponentModel;

namespace SMSPanel.Domain.Enums
{
    /// <summary>
    /// How a message was sent: which screen, web service or automatic process created it. Stored
    /// on the outbox row (SMSInOutBox.SendMethod) and used to decide costing and checks. NotSet,
    /// UnknownMethod and All are not sending methods: NotSet prices a message independently of
    /// its method, UnknownMethod and All are parameter defaults.
    /// </summary>
    public enum SMSSendMethod
    {
        /// <summary>
        /// NotSet, All and UnknownMethod take -10, -1 and 0, below every sending method, so a test
        /// such as "method &gt; 0" separates them from the real methods.
        /// </summary>
        [Description("نامشخص")] NotSet = -10,
        [Description("همه")] All = -1,
        /// <summary>
        /// Because UnknownMethod is 0, an unassigned SMSSendMethod field or default(SMSSendMethod)
        /// reads as UnknownMethod, not NotSet.
        /// </summary>
        [Description("روش نامعلوم")] UnknownMethod = 0,

        /// <summary>
        /// The sending methods run from 1 to 41 with no gaps or repeats. Changing a number changes
        /// which member an existing number reads back as, so a new method takes the next free
        /// number, 42.
        /// </summary>
        [Description("سریع")] Quick = 1,
        [Description("آزمایشی")] Test = 2,
        [Description("منطقه ای")] Regional = 3,
        [Description("گروهی")] Group = 4,
        [Description("وب سرویس")] WebService = 5,
        [Description("وب")] Web = 6,
        [Description("اکسل")] Excel = 7,
        [Description("وب سرویس ساده")] WebservicePlain = 8,
        [Description("وب سرویس SOAP")] WebserviceSOAP = 9,
        [Description("صوتی")] Voice = 10,
        [Description("وب سرویس صوتی ساده")] VoiceWebservicePlain = 11,
        [Description("وب سرویس صوتی SOAP")] VoiceWebserviceSoap = 12,
        [Description("سیگنال")] Signal = 13,
        [Description("پیام هوشمند")] SmartMessaging = 14,
        [Description("وب سرویس پیام هوشمند")] SmartMessagingWebservice = 15,
        [Description("نظیر به نظیر")] CorrespondingSend = 16,
        [Description("ساده")] SimpleSend = 17,
        [Description("سریع از پنل")] QuickSend = 18,
        [Description("ساده منظم")] RegularSimple = 19,
        [Description("ساده تصادفی")] RandomSimple = 20,
        [Description("فرمان از راه دور")] RemoteCommand = 21,
        [Description("ربات")] Robot = 22,
        [Description("کدخوان")] CodeReader = 23,
        [Description("ارسال و اسکن")] SendAndScan = 24,
        [Description("گروه مشتریان")] SendToCustomerGroup = 25,
        [Description("پیامک سیستمی")] SystemSms = 26,
        [Description("رمز یکبار مصرف وب سرویس")] WebServiceOTP = 27,
        [Description("رمز یکبار مصرف بله")] BaleOTP = 28,
        [Description("API با شماره کاربر")] API_UserNumber = 29,
        [Description("API با شماره سامانه")] API_SystemNumber = 30,
        [Description("وب سرویس فارسی")] PersianWebServices = 31,
        [Description("وب سرویس فارسی با صف")] PersianWebServicesWithQueue = 32,
        [Description("وب سرویس فارسی با هزینه واحد")] PersianWebServicesWithSingleCost = 33,
        [Description("وب سرویس الگو")] PatternWebServices = 34,
        [Description("وب سرویس الگو چند خطی")] PatternWebservicesInMultiLine = 35,
        [Description("وب سرویس الگو با هزینه ویژه")] PatternWebServicesWithSpecialCost = 36,
        [Description("وب سرویس الگو با هزینه واحد")] PatternWebServicesWithSingleCost = 37,
        [Description("سیم کارت")] SimCard = 38,
        [Description("سیم کارت در صف")] SimCardInQueue = 39,
        [Description("سیم کارت با دستگاه مشخص")] SimCardWithSpecificDevice = 40,
        [Description("پنل وب RPG")] RpgWebPanelSend = 41,
    }
}
