/*
 * Defines the SMS panel's status, type and option lists as int-backed enums. Each member carries a
 * Description attribute holding its display label, and one list also carries DataAnnotations
 * Display names. Attributes sit on the member fields, so they are reached through reflection and
 * not through the value itself. Several lists declare alias names equal to another member. A
 * shared value is then one value with two names, so which name ToString returns is not something
 * to rely on. The carrier delivery lists each number their statuses on their own terms.
 */
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace SMSPanel.Domain.Enums
{
    /// <summary>
    /// Most lists here use None = -10 and have no zero member. default(T) is then 0, which names no
    /// member: ToString gives "0" and Enum.IsDefined returns false. Enum.GetValues sorts by
    /// unsigned value, so -10 comes last, not first.
    /// </summary>
    public enum PhoneBookEventType
    {
        [Description("-")] None = -10,
        [Description("تاریخ تولد")] BirthDate = 1,
        /// <summary>
        /// Event numbers are offset by one from their values, because BirthDate takes 1. Event1 is
        /// 2 and Event10 is 11, so slot n maps to (PhoneBookEventType)(n + 1): slot 3 gives 4,
        /// which is Event3.
        /// </summary>
        [Description("مناسبت 1")] Event1 = 2,
        [Description("مناسبت 2")] Event2 = 3,
        [Description("مناسبت 3")] Event3 = 4,
        [Description("مناسبت 4")] Event4 = 5,
        [Description("مناسبت 5")] Event5 = 6,
        [Description("مناسبت 6")] Event6 = 7,
        [Description("مناسبت 7")] Event7 = 8,
        [Description("مناسبت 8")] Event8 = 9,
        [Description("مناسبت 9")] Event9 = 10,
        [Description("مناسبت 10")] Event10 = 11,
    }
    /// <summary>
    /// Both is 3, which equals Male | Female, though the type has no [Flags]. Both.HasFlag(Male) is
    /// therefore true, because 3 &amp; 1 == 1.
    /// </summary>
    public enum PostalCodeAgeAndSexSendGender
    {
        [Description("")] None = -10,
        [Description("مرد")] Male = 1,
        [Description("زن")] Female = 2,
        [Description("هردو")] Both = 3,
    }
    public enum PostalCodeSendCity
    {
        [Description("-")] None = -10,
        /// <summary>
        /// Tehran is the only member besides None, so any other positive int cast to this type has
        /// no name and no label.
        /// </summary>
        [Description("تهران")] Tehran = 1,
    }
    public enum ProductType
    {
        [Description("-")] None = -10,
        [Description("اصلی")] Main = 1,
        [Description("الگو")] Template = 2,
        [Description("دمو")] Demo = 3,
        /// <summary>
        /// Members 4 to 6 carry Latin labels, while 1 to 3 carry Persian ones, so the script of the
        /// displayed label changes with the value.
        /// </summary>
        [Description("numPadQR")] NumPadQR = 4,
        [Description("smsTab")] SMStab = 5,
        [Description("smsQR")] SMSQR = 6,
    }
    public enum ProviderHealthCheckFeedbacks
    {
        /// <summary>
        /// Unlike most lists here, None has a non-empty label, so an unset feedback displays as
        /// text rather than as a blank.
        /// </summary>
        [Description("خالی")] None = -10,
        [Description("دریافت شد")] Received = 1,
        [Description("عدم دریافت")] NotReceived = 2,
        [Description("دریافت با تاخیر")] DelayedReceive = 3,
    }
    public enum PurchaseServiceSmsLinePaymentStatus
    {
        [Description("")] None = -10,
        [Description("منتظر پرداخت")] WaitForPayemnt = 1,
        [Description("پرداخت شده")] Paid = 2,
    }
    /// <summary>
    /// For Delivered and Rejected, the Display names ("MT_Delivered", "GW-Failed") differ from the
    /// member names. A lookup by Display name and one by member name find different text for these
    /// two.
    /// </summary>
    public enum RahyabAutomaticSmsDelivery
    {
        [Description("")] None = -10,
        [Description("رسیده به مخابرات"), Display(Name = "Pending")] Pending = 1,
        [Description("رسیده به گوشی"), Display(Name = "MT_Delivered")] Delivered = 2,
        [Description("نرسیده به مخابرات"), Display(Name = "GW-Failed")] Rejected = 3,
        [Description("عدم دریافت توسط گوشی"), Display(Name = "Failed")] Failed = 4,
        /// <summary>
        /// FallenFromTower and SendFailed share values 3 and 4 with Rejected and Failed and carry
        /// the same Description text. They have no Display attribute, so a Display lookup made
        /// through these alias names finds nothing, while one made through Rejected or Failed finds
        /// a name.
        /// </summary>
        [Description("نرسیده به مخابرات")] FallenFromTower = Rejected,
        [Description("عدم دریافت توسط گوشی")] SendFailed = Failed,
        /// <summary>
        /// Invalid takes 5, the value after Failed. It has no alias and no Display name.
        /// </summary>
        [Description("وضعیت نامعتبر")] Invalid = 5,
    }
    /// <summary>
    /// The numbers belong to each carrier list separately. 2 is MT_Delivered here, SendSuccessfully
    /// in RpgSmsDelivery and NotDelivered in SmsDelivery. Converting between these lists has to go
    /// member by member, since casting the int carries the wrong status across.
    /// </summary>
    public enum RahyabSMSDelivery
    {
        [Description("")] None = -10,
        /// <summary>
        /// Values 1 to 4 carry the same labels as Pending, Delivered, Rejected and Failed in
        /// RahyabAutomaticSmsDelivery. Value 5 differs: it is Unknown here and Invalid there, with
        /// different labels.
        /// </summary>
        [Description("رسیده به مخابرات")] Check_OK = 1,
        [Description("رسیده به گوشی")] MT_Delivered = 2,
        [Description("نرسیده به مخابرات")] Check_Error = 3,
        [Description("عدم دریافت توسط گوشی")] SMS_Failed = 4,
        [Description("نامشخص")] Unknown = 5,
    }
    public enum RemoteCommandType
    {
        [Description("-")] None = -10,
        [Description("ارسال")] Send = 1,
        [Description("اعتبار")] Credit = 2,
        [Description("پیامک های دریافتی")] Inbox = 3,
        [Description("پیامک های ارسالی")] Outbox = 4,
        [Description("شماره اختصاصی")] Number = 5,
        [Description("شارژ کاربر")] Charge = 6,
        [Description("تائید پیام های در صف انتظار")] ConfirmAll = 7,
        [Description("اضافه کردن آی پی موقت")] AddIp = 8,
        /// <summary>
        /// InboxCount shares its label with Inbox, and OutboxCount shares its label with Outbox. A
        /// label alone therefore cannot tell these pairs apart.
        /// </summary>
        [Description("پیامک های دریافتی")] InboxCount = 10,
        [Description("پیامک های ارسالی")] OutboxCount = 11,
        /// <summary>
        /// LoginIp has the same label as AddIp although the values differ, 12 against 8.
        /// </summary>
        [Description("اضافه کردن آی پی موقت")] LoginIp = 12,
        /// <summary>
        /// Inquiry is declared last, but its value 9 places it between AddIp (8) and InboxCount
        /// (10) when Enum.GetValues sorts the members.
        /// </summary>
        [Description("استعلام")] Inquiry = 9,
    }
    public enum RequestLineCustomType
    {
        [Description("-")] None = -10,
        [Description("رند")] Round = 1,
        [Description("غیر رند")] NoneRound = 2,
        [Description("نیمه رند")] SemiRound = 3,
    }
    public enum RequestLineType
    {
        [Description("-")] None = -10,
        [Description("سفارشی")] Custom = 1,
        [Description("غیر سفارشی")] NoneCustom = 2,
    }
    public enum RespondentAnswerType
    {
        /// <summary>
        /// None carries a word as its label, not the "-" or blank that None has in most other
        /// lists.
        /// </summary>
        [Description("همه")] None = -10,
        [Description("صحیح")] Correct = 1,
        [Description("غلط")] InCorrect = 2,
        [Description("پاسخ تکراری")] AnswerRepetitive = 3,
        [Description("شماره تکراری")] NumberRepetitive = 4
    }
    public enum ResponsiblePostSettingManageType
    {
        [Description("-")] None = -10,
        [Description("مدیر سامانه")] Manager = 1,
        [Description("چرخشی به کارمندان")] Auto = 2,
        [Description("به کارمند خاص")] SpecialPost = 3,

    }
    /// <summary>
    /// Pending is 0, so default(RpgSmsDelivery) reads as Pending rather than None. Unknown (-1)
    /// lies between None and Pending.
    /// </summary>
    public enum RpgSmsDelivery
    {
        [Description("")] None = -10,
        [Description("نامشخص")] Unknown = -1,
        /// <summary>
        /// Values 1, 3, 4 and 6 to 8 have no member. A cast of those ints gives an unnamed status
        /// with no Description.
        /// </summary>
        [Description("رسیده به مخابرات")] Pending = 0,
        [Description("رسیده به گوشی")] SendSuccessfully = 2,
        [Description("نرسیده به گوشی")] Failed = 5,
        [Description("نرسیده به مخابرات")] Rejected = 9
    }
    public enum SMSDirectionType
    {
        [Description("")] None = -10,
        [Description("دریافتی")] In = 1,
        [Description("ارسالی")] Out = 2,
        [Description("زماندار")] Schedule = 3,
        [Description("سررسید")] Usance = 4,
        [Description("پیامک صوتی")] VoiceOut = 5,
        /// <summary>
        /// Outbox is an alias of Out and shares both value 2 and its label, so the two names cannot
        /// be told apart once stored.
        /// </summary>
        [Description("ارسالی")] Outbox = Out
    }
    /// <summary>
    /// There is no None and no zero member, so default(SMSQRDirectionType) is 0, which is none of
    /// Send, Receive or SendAndReceive.
    /// </summary>
    public enum SMSQRDirectionType
    {
        [Description("ارسال")] Send = 1,
        [Description("دریافت")] Receive = 2,
        /// <summary>
        /// SendAndReceive is 3, which equals Send | Receive even though the type has no [Flags].
        /// SendAndReceive.HasFlag(Send) is therefore true, because 3 &amp; 1 == 1.
        /// </summary>
        [Description("ارسال و دریافت")] SendAndReceive = 3,
    }
    public enum SMSSendOrderType
    {
        [Description("-")] None = -10,
        [Description("ترتیبی")] Sequential = 1,
        [Description("تصادفی")] Random = 2
    }
    public enum SMSSendStatus
    {
        [Description("")] None = -10,
        [Description("ارسال شده")] Sent = 1,
        [Description("خطای مخابراتی")] Error = 2,
        [Description("خط مقصد دریافت از خطوط پیامک را مسدود کرده است")] BlockList = 3,
        [Description("در حال ارسال")] Sending = 4,
        /// <summary>
        /// Success and Posted are aliases of Sent (1) with the same label. Failed, NotSend and
        /// NotSent alias Error (2) in the same way. The label is therefore the same whichever alias
        /// name a lookup resolves to.
        /// </summary>
        [Description("ارسال شده")] Success = Sent,
        [Description("ارسال شده")] Posted = Sent,
        [Description("خطای مخابراتی")] Failed = Error,
        [Description("خطای مخابراتی")] NotSend = Error,
        [Description("خطای مخابراتی")] NotSent = Error,
        /// <summary>
        /// Unknown is an alias of None, so it is -10 and not a separate status.
        /// </summary>
        [Description("")] Unknown = None,
        [Description("در انتظار نتیجه")] WaitingToResult = 5,
        /// <summary>
        /// PostProbability aliases WaitingToResult (5). Deliver at 7 is the highest value in the
        /// list.
        /// </summary>
        [Description("در انتظار نتیجه")] PostProbability = WaitingToResult,
        [Description("شماره نامعتبر")] InvalidNumber = 6,
        [Description("رسیده به گوشی")] Deliver = 7
    }
    /// <summary>
    /// Sent is 5 here but 1 in SMSSendStatus. Moving a value between these two types needs an
    /// explicit mapping, not a cast.
    /// </summary>
    public enum SMSStatus
    {
        [Description("")] None = -10,
        [Description("منتظر تایید")] Pending = 1,
        [Description("غیر مجاز")] Illegal = 2,
        [Description("در حال ارسال ")] Sending = 3,
        [Description("تایید نشده")] NotApproved = 4,
        [Description("ارسال شده")] Sent = 5,
        [Description("انصراف")] Canceled = 6,
        [Description("توقف ارسال")] Error = 7,
        [Description("مبلغ شارژ جهت ارسال کافی نیست")] NoCredit = 8,
        [Description("ارسال نشده")] NotSent = 9,
        [Description("منتظر ارسال")] WaitForSend = 10,
        [Description("در حال پردازش")] Proccessing = 11,
        /// <summary>
        /// NoBalance, Failed and Waiting alias NoCredit (8), Error (7) and WaitForSend (10), and
        /// carry the same labels as those members.
        /// </summary>
        [Description("مبلغ شارژ جهت ارسال کافی نیست")] NoBalance = NoCredit,
        [Description("توقف ارسال")] Failed = Error,
        [Description("منتظر ارسال")] Waiting = WaitForSend,
        /// <summary>
        /// Numbering resumes at 12 after the aliases and runs without gaps to PostError at 20.
        /// </summary>
        [Description("در صف ارسال")] Queue = 12,
        [Description("نامشخص")] UnKnow = 13,
        [Description("ایجاد شده - در انتظار بررسی")] CreatedModerating = 14,
        [Description("انتقال به گوشی")] TransferredToCellphone = 15,
        [Description("در جریان")] InProgress = 16,
        [Description("متن پیامک نامعتبر")] InvalidMessageText = 17,
        [Description("مسیر ارسال نامعتبر")] InvalidRoute = 18,
        [Description("در انتظار انصراف")] PendingCancel = 19,
        [Description("خطا در ارسال به اپراتور")] PostError = 20
    }
    public enum SMSType
    {
        [Description("-")] None = -10,
        /// <summary>
        /// In and Out have the same values, 1 and 2, as In and Out in SMSDirectionType. A cast
        /// between the two types keeps these two members, but SMSDirectionType's 3 to 5 have no
        /// match here.
        /// </summary>
        [Description("دریافتی")] In = 1,
        [Description("ارسالی")] Out = 2,
    }
    public enum SendSMSInvocationsType
    {
        [Description("")] None = -10,
        [Description("فراخونی شده از سرویس ویندوزی")] Service = 1,
        [Description("فراخوانی شده از ارسال سریع")] QuickSend = 2,
        [Description("فراخوانی شده از ارسال تست")] Test = 3
    }
    /// <summary>
    /// SendWasSuccessful is 0, so default(SendSMSReturnType), or any return field left unassigned,
    /// reads as a successful send. The limits of 100 and 500 recipients are written into the labels
    /// of members 5, 13 and 20, so a changed limit needs those labels edited as well.
    /// </summary>
    public enum SendSMSReturnType
    {
        [Description("")] None = -10,
        [Description("ارسال با موفقیت انجام شد")] SendWasSuccessful = 0,
        [Description("نام کاربر یا کلمه عبور نامعتبر می باشد")] InvalidUserNameOrPassword = 1,
        [Description("کاربر مسدود شده است")] UserBlocked = 2,
        [Description("شماره فرستنده نامعتبر است")] InvalidSenderNumber = 3,
        [Description("محدودیت در ارسال روزانه")] LimitationInDailySend = 4,
        [Description("تعداد گیرندگان حداکثر 100 شماره می باشد")] LimitationInRecieverCount = 5,
        [Description("خط فرسنتده غیرفعال است")] SenderLineIsInactive = 6,
        [Description("متن پیامک شامل کلمات فیلتر شده است")] SMSContentFilteredWordsIsIncluded = 7,
        [Description("اعتبار کافی نیست")] NoCredit = 8,
        [Description("سامانه در حال بروز رسانی است")] SystemBeingUpdated = 9,
        [Description("وب سرویس غیرفعال است")] WebServiceNoActive = 10,
        [Description("پیاده سازی نشده است")] NotImplemented = 11,
        [Description("تعداد پیامها و شماره ها باید یکسان باشد")] LikeToLikeSendReceiverAndMessageCountShouldEqual = 12,
        [Description("تعداد پیامها حداکثر 100 پیام می باشد")] LimitationInMesssageContentCount = 13,
        [Description("هیچ مقداری برای تعرفه جاری کاربر تعریف نشده است")] UserTariffNotDetermined = 14,
        [Description("ارسال تکراری متن مشابه به شماره مشابه در مدت زمان مشخص")] DuplicateSendSms = 15,
        /// <summary>
        /// This label is written in Arabic presentation-form characters, not standard letters. An
        /// ordinal text comparison against the same words typed normally does not match.
        /// </summary>
        [Description("ﺷﻤﺎر ﻣﻮﺑﺎﻳﻞ گیرنده ﻳﺎﻓﺖ ﻧﺸﺪ")] ValidCellphoneNotFound = 16,
        [Description("خط OTP برای کاربر یافت نشد")] UserHasNotOTPLine = 17,
        [Description("با این شماره فقط ارسال تکی مجاز است")] LineCantSendBulk = 18,
        [Description("متن ارسالی شما با الگوی تعریفی شما مطابقت ندارد")] IsNotMatchedMessageContentAndPatterns = 19,
        [Description("حداکثر تعداد شماره مجاز در یکبار ارسال از وب سرویس 500 می باشد")] LimitationInRestApiSend = 20,
        [Description("آی پی شما برای ارسال از وب سرویس مجاز نمی باشد")] InvalidUserWebServiceIp = 21,
        [Description("عدم ارسال یا تایید کارت ملی کاربر در سیستم")] UserIsNotRegistered = 22,
    }
    public enum SettingType
    {
        [Description("")] None = -10,
        [Description("عمومی")] Public = 1,
        [Description("مدیریتی")] Admin = 2,
        [Description("نمایندگی")] Agent = 3,
        [Description("کاربر عادی")] User = 4,
        [Description("همکار")] Employee = 5
    }
    /// <summary>
    /// SentToTelecomNoFeedback is 0 and therefore the default value. InavlidStatusCode jumps to 14,
    /// so a cast of any value from 7 to 13 gives a status with no label.
    /// </summary>
    public enum SignalSmsDelivery
    {
        [Description("")] None = -10,
        [Description("ارسال شده به مخابرات - از اپراتور گزارش دریافت نشده")] SentToTelecomNoFeedback = 0,
        [Description("ارسال شده به مخابرات")] SentToTelecom = 1,
        [Description("نرسیده به مخابرات")] NoReceivedInTelecom = 2,
        [Description("رسیده به مخابرات")] ReceivedInTelecom = 3,
        [Description("رسیده به گوشی")] Delivered = 4,
        [Description("نرسیده به گوشی")] NoDelivered = 5,
        [Description("برگشتی")] Rejected = 6,
        [Description("کد وضعیت نامعتبر می باشد")] InavlidStatusCode = 14
    }
    public enum SimCardSmsDelivery
    {
        /// <summary>
        /// None has the same label as SMSSendStatus.Sent rather than a blank. A value left at None
        /// therefore displays with that label.
        /// </summary>
        [Description("ارسال شده")] None = -10,
        [Description("رسیده به گوشی")] SendSuccessfully = 1,
        [Description("رسیده به مخابرات")] Pending = 2,
        [Description("نرسیده به گوشی")] Failed = 3,
        [Description("در صف ارسال")] PendingInQueue = 4,
        [Description("نرسیده به مخابرات")] Rejected = 5,
        [Description("ارسال نشده")] ErrorInSend = 6,
        /// <summary>
        /// Value 7 has no member, and TedadJadid and DeliveryFromBatch take 8 and 9.
        /// </summary>
        [Description("تعداد جدید")] TedadJadid = 8,
        [Description("تحویل از دسته ارسال")] DeliveryFromBatch = 9
    }
    /// <summary>
    /// Members are declared out of numeric order: 7, 9 and 10 come before 4, 5 and 6, and 8 has no
    /// member. Enum.GetValues returns 1 to 7, then 9 and 10, with None last, so not the order
    /// written here.
    /// </summary>
    public enum SimCardSmsProvider
    {
        [Description("-")] None = -10,
        [Description("Gsm")] Gsm = 1,
        [Description("SmsGateway")] SmsGateway = 2,
        [Description("Signal")] Signal = 3,
        [Description("Candoo")] Candoo = 7,
        [Description("ArianTell")] ArianTell = 9,
        [Description("Fanap")] Fanap = 10,
        [Description("PMeli")] PMeli = 4,
        [Description("HodHod")] HodHod = 5,
        [Description("News")] News = 6,
        /// <summary>
        /// After the out-of-order block, members 11 to 16 follow in declaration and numeric order.
        /// </summary>
        [Description("HiraGsmDevice")] HiraGsmDevice = 11,
        [Description("CsharpDevice")] CsharpDevice = 12,
        [Description("SmsGatewayDevice")] SmsGatewayDevice = 13,
        [Description("Spectrum")] Spectrum = 14,
        [Description("Zallazo")] Zallazo = 15,
        /// <summary>
        /// Unknown (16) is a separate status from None (-10), so the two must be tested for
        /// separately.
        /// </summary>
        [Description("Unknown")] Unknown = 16,
    }
    /// <summary>
    /// Values are not contiguous. They run 39 to 58, then 86, -1 and 6900. Casting any other int to
    /// this type still succeeds, and the result has no Description.
    /// </summary>
    public enum SlsSmsDelivery
    {
        [Description("")] None = -10,
        /// <summary>
        /// Unknown is 39, not the default of -10, and unlike most lists it is not an alias of None.
        /// </summary>
        [Description("ناشناخته")] Unknown = 39,
        [Description("منتظر ارسال")] WaitForSend = 40,
        [Description("ارسال شده")] Sent = 41,
        [Description("ارسال نشده")] NotSent = 42,
        [Description("منقضی شده")] Expired = 43,
        [Description("در حال ارسال")] Sending = 44,
        [Description("کنسل شده")] Canceled = 45,
        [Description("مسدود شده توسط مقصد")] BlackList = 46,
        [Description("خطا در ارسال")] SendError = 47,
        [Description("رسیده به گوشی")] Delivered = 48,
        [Description("در انتظار تحویل به گوشی")] InDelivery = 49,
        [Description("خوانده نشده")] NoReaded = 50,
        [Description("خوانده شده")] Readed = 51,
        [Description("حذف شده")] Deleted = 52,
        [Description("منتظر تایید")] Pending = 53,
        [Description("آماده ارسال")] ReadyToSend = 54,
        [Description("متوقف شده")] NoCredit = 55,
        [Description("در حال انتظار")] IsPending = 56,
        [Description("آماده شده برای ارسال")] PreparedForSend = 57,
        [Description("در حال آماده سازی")] IsPreparing = 58,
        [Description("تحویل گوشی نشده")] NotDeliveredToPhone = 86,
        /// <summary>
        /// InReportingProcess is -1, so Enum.GetValues lists it after every positive member but
        /// before None (-10) and StartRangeError stays numerically highest.
        /// </summary>
        [Description("درحال گزارش گیری")] InReportingProcess = -1,
        [Description("عدم ارسال")] StartRangeError = 6900,
        /// <summary>
        /// Cancel and BlackListed alias Canceled (45) and BlackList (46) and keep the same labels.
        /// </summary>
        [Description("کنسل شده")] Cancel = Canceled,
        [Description("مسدود شده توسط مقصد")] BlackListed = BlackList,
        /// <summary>
        /// Values resume at 87 after 86 and run without gaps to Invalid at 100.
        /// </summary>
        [Description("موفق")] Success = 87,
        [Description("خطای سرویس دهنده گیرنده")] ToReceiverProviderErr = 88,
        [Description("خطا در تحویل به گیرنده")] ToReceiverError = 89,
        [Description("نقض قوانین اپراتور در ارسال دسته ای")] BatchDeliveryOperatorRulesViolatedError = 90,
        /// <summary>
        /// OperatorRulesViolatedError shares 90 with BatchDeliveryOperatorRulesViolatedError but
        /// carries a shorter label. The text shown for 90 depends on which name the lookup goes
        /// through.
        /// </summary>
        [Description("نقض قوانین اپراتور")] OperatorRulesViolatedError = BatchDeliveryOperatorRulesViolatedError,
        [Description("پیامک ارسال شده است")] SMS_IS_SENT = 91,
        [Description("امروز در مسیر ارسال است")] IS_ON_THE_WAY_TODAY = 92,
        [Description("خطا در خواندن")] READING_ERROR = 93,
        [Description("پیام برای ارسال دریافت شد")] MESSAGE_RECEIVED_TO_BE_SENT = 94,
        [Description("زمان بندی شده و تایید نشده")] ScheduledAndNotApproved = 95,
        [Description("زمان بندی شده ولی رد شده")] ScheduledButDisapproved = 96,
        [Description("زمان بندی شده برای ارسال بعدی")] ScheduledForLaterSending = 97,
        [Description("یافت نشد")] NotFound = 98,
        [Description("با خطا مواجه شده")] Error = 99,
        [Description("نامعتبر")] Invalid = 100
    }
    /// <summary>
    /// SentITC is 0, so default(SmsDelivery) reads as sent to the telecom rather than None.
    /// </summary>
    public enum SmsDelivery
    {
        [Description("")] None = -10,
        [Description("ارسال شده به مخابرات")] SentITC = 0,
        [Description("رسیده به گوشی")] Delivered = 1,
        [Description("نرسیده به گوشی")] NotDelivered = 2,
        [Description("خطای مخابراتی")] SMSFailed = 3,
        [Description("خطای نامشخص")] UnknownError = 4,
        [Description("رسیده به مخابرات")] RecievedITC = 5,
        [Description("نرسیده به مخابرات")] NotRecievedITC = 6,
        [Description("مسدود شده توسط مقصد")] BlackList = 7,
        /// <summary>
        /// Unknown (8) and UnknownError (4) are distinct values with different labels, so both must
        /// be handled where unknown outcomes are grouped.
        /// </summary>
        [Description("نامشخص")] Unknown = 8,
        [Description("مخابرات پيام را مردود اعلام کرد")] TelecomsWasReject = 9,
        [Description("کنسل شده توسط اپراتور")] Canceled = 10,
        [Description("ارسال نشده")] NotSent = 11,
        [Description("تلگرام ندارد")] NoTelegram = 12,
        /// <summary>
        /// InQueue (13) is the highest value. Values 0 to 13 are all named, so any cast of an int
        /// in that range gives a labelled member.
        /// </summary>
        [Description("در صف ارسال")] InQueue = 13
    }
    /// <summary>
    /// Mobile is 0, so an unset target type means Mobile, not None.
    /// </summary>
    public enum SmsSendTargetType
    {
        [Description("")] None = -10,
        [Description("تلفن همراه")] Mobile = 0,
        [Description("تلگرام")] Telegram = 1
    }

    public enum SpecialListNumberType
    {
        [Description("")] None = -10,
        /// <summary>
        /// Receive, Send and Normal take 1 to 3, and casting any other positive int gives an
        /// unlabelled value.
        /// </summary>
        [Description("دریافتی")] Receive = 1,
        [Description("ارسالی")] Send = 2,
        [Description("عادی")] Normal = 3
    }
    public enum SpecialListType
    {
        [Description("")] None = -10,
        /// <summary>
        /// BlackList (1) and WhiteList (2) are the only list kinds, and None (-10) marks an unset
        /// kind.
        /// </summary>
        [Description("سیاه")] BlackList = 1,
        [Description("سفید")] WhiteList = 2
    }
    public enum SplittedDurationType
    {
        [Description("")] None = -10,
        /// <summary>
        /// The values are unit codes, not amounts: Day is 2, not 24, so the int cannot stand in for
        /// a count of hours.
        /// </summary>
        [Description("ساعت")] Hour = 1,
        [Description("روز")] Day = 2,
    }
}
