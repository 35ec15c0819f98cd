using Hira.Gsm.Api.Models;
using SLS.SmartSms.Samples.Logic;
using SMSPanel.Common;
using SMSPanel.Domain.Enums;
using SMSPanel.Domain.Models;
using SMSPanel.Domain.Entities;
using SMSPanel.Service.Concrete;
using SMSPanel.Service.Models;
using System.Collections.Generic;
using System.Transactions;
using SendSmsCostInfo = SMSPanel.Service.Concrete.SendSmsCostInfo;

namespace SMSPanel.Service.Abstract
{
    /// <summary>
    /// Contract for sending, pricing, number and word screening, and delivery-report collection
    /// across carriers. Methods with a bool result report failure text through an out errorMessage.
    /// </summary>
    public interface ISmsInOutBoxService
    {
        void SendSMSNotifyToAccountManagers(string content);
        void SendSMSNotifyToAdmins(string content);
        void SendSMSNotifyToUsersForIllegalAndCancellationMessages(int userId, string content);
        void SendMessagePWAAppLinkToUser(int parentId, string content, string mobileNumber, string sender);
        /// <summary>
        /// desc defaults to empty and smsCodeReaderStatus to 0. ManageIncomingMessagesFromOperators
        /// takes the same status parameter with the same default.
        /// </summary>
        bool DoSimpleSendSms(QuickSmsInfo quickSmsInfo, SMSPanel.Domain.Enums.SMSSendMethod sendMethod, out string errorMessage, string desc = "", int smsCodeReaderStatus = 0);
        /// <summary>
        /// Takes no user id, unlike GetSmsContentInvaidWords below, so no per-customer allowance of
        /// banned words can be passed in.
        /// </summary>
        IEnumerable<string> ExtractDefinitelyBlockedWords(string content);
        /// <summary>
        /// ارسال گروهی پیامک، این متد پس از صحت‌سنجی اطلاعات پیامک، پیامک را برای هر یک از شماره‌های موجود ارسال می‌کند
        /// </summary>
        /// <param name="user">صاحب پیامک</param>
        /// <param name="smsInOutBoxId">شناسه دریافت برای ارسال گروهی</param>
        /// <param name="smsStatus">وضعیت پیامک که باید به کجا برود</param>
        /// <param name="numbersCount">تعداد شماره ها</param>
        /// <param name="sendInvokedType">به چه صورت ارسال پیامک فراخوانی شده</param>
        /// <param name="operatorSetting">نوع اپراتور</param>
        /// <param name="ip">آدرس آی پی ارسال کننده</param>
        /// <param name="maxRetryCount">حداکثر تلاش ارسال</param>
        /// <param name="smsDecreaseCostIsDone">آیا هزینه ارسال پیامک از موجودی مشتری کسر شده است؟ برای ارسال مجدد</param>
        /// <param name="isWebServiceSend">آیا ارسال از طریق وب سرویس یا وابسته به وب سرویس بوده؟</param>
        /// <returns>نتیجه</returns>
        SMSPanel.Service.Models.GroupSendResultModel DoGroupSendSms(Service.Enums.SMSSendInvokedType sendInvokedType, User user, int smsInOutBoxId,
            SMSPanel.Domain.Enums.SMSStatus smsStatus, int numbersCount, ref SmsInfo smsInfo, SmsOperatorSetting operatorSetting, string ip, int maxRetryCount, SimCardSmsProvider simCardSmsProvider, bool? smsDecreaseCostIsDone, int smsGatewayDeviceNumber = 1, bool isWebServiceSend = false);
        /// <summary>
        /// Unlike DoGroupSendSms, takes no operator setting, retry count or SIM provider, and
        /// returns only a bool. smsInfo is passed by ref, so the callee may replace the caller's
        /// object; read it back after the call.
        /// </summary>
        bool ManageGroupSendSms(Service.Enums.SMSSendInvokedType sendInvokedType, User user, int smsInOutBoxId,
            SMSPanel.Domain.Enums.SMSStatus smsStatus, int numbersCount, ref SmsInfo smsInfo, string ip, bool? smsDecreaseCostIsDone);
        /// <summary>
        /// smsDecreaseCostIsDone is nullable, so null is a third state, not the same as false. Pass
        /// the real deduction state on a resend.
        /// </summary>
        bool ManageGroupSendVoiceSms(User user, int voiceInOutBoxId, int numbersCount, string voiceId, string ip, bool? smsDecreaseCostIsDone);
        /// <summary>
        /// Same parameters as DoMantyToManySendSms below, without parentDetailsCost and
        /// isFromWebService.
        /// </summary>
        ManyToManySendResultModel _NewDoMantyToManySendSms(
            Service.Enums.SMSSendInvokedType sendInvokedType,
            User user,
            EntityType entityType,
            int entityId,
            SimCardSmsProvider entitySimCardDeviceSender,
            SMSPanel.Domain.Enums.SMSStatus smsStatus,
            int numbersCount,
            ref ManyToManySmsInfo smsInfo,
            SmsOperatorSetting operatorSetting,
            string ip,
            int maxRetryCount,
            bool? entityDecreaseCostIsDone,
            int entitySimCardSmsGatewayDeviceNumber = 1
            );


        /// <param name="sendInvokedType">به چه صورت ارسال پیامک فراخوانی شده</param>
        /// <param name="smsInfo">اطلاعات پیامک</param>
        /// <param name="user">صاحب پیامک</param>
        /// <param name="operatorSetting">تنظیمات اپراتور</param>
        /// <param name="smsInOutBoxId">شناسه پیامک در دریافت</param>
        /// <param name="ip">آی پی ارسال کننده</param>
        /// <param name="maxRetryCount">حداکثر دفعات تلاش</param>
        /// <param name="simCardSmsProvider">اگر ارسال سیم کارت باشد ، اپراتور سیم کارت برای ارسال</param>
        /// <param name="smsGatewayDeviceNumber">فقط زمانی که ارسال سیم کارت باشد ، فرمتی که پیامک ارسال می شود</param>
        /// <param name="isWebServiceSend">آیا ارسال از طریق وب سرویس یا وابسته به وب سرویس بوده؟</param>
        /// <returns>وضعیت ارسال</returns>
        SMSPanel.Service.Models.GroupSendResultModel GroupSendSms(Service.Enums.SMSSendInvokedType sendInvokedType, ref SmsInfo smsInfo, User user, SmsOperatorSetting operatorSetting,
            int smsInOutBoxId, string ip, int maxRetryCount, SimCardSmsProvider simCardSmsProvider, int numbersCount, int smsGatewayDeviceNumber = 1);
        /// <summary>
        /// interactiveNumber defaults to 0 when the caller gives none.
        /// </summary>
        bool GroupSendVoiceSms(User user, ref VoiceSMSInfo voiceSMSInfo, int smsInOutBoxId, string ip, int maxRetryCount, int numbersCount, int interactiveNumber = 0);

        /// <summary>
        /// parentDetailsCost defaults to 0 and isFromWebService to false. Callers that omit them
        /// get those values silently.
        /// </summary>
        ManyToManySendResultModel DoMantyToManySendSms(
            Service.Enums.SMSSendInvokedType sendInvokedType,
            User user,
            EntityType entityType,
            int entityId,
            SimCardSmsProvider entitySimCardDeviceSender,
            SMSPanel.Domain.Enums.SMSStatus smsStatus,
            int numbersCount,
            ref ManyToManySmsInfo smsInfo,
            SmsOperatorSetting operatorSetting,
            string ip,
            int maxRetryCount,
            bool? entityDecreaseCostIsDone,
            int entitySimCardSmsGatewayDeviceNumber = 1,
            decimal parentDetailsCost = 0,
            bool isFromWebService = false
            );

        /// <summary>
        /// بررسی و یافتن کلماتی که از نظر مخابرات نامجاز هستند در متن داده شده
        /// </summary>
        /// <param name="userId">شماره حساب مشتری، برای پیدا کردن اینکه آیا مشتری می تواند از کلمات ممنوعه استفاده کند یا خیر</param>
        /// <param name="content">متن</param>
        IEnumerable<string> GetSmsContentInvaidWords(int userId, string content);
        /// <summary>
        /// Returns a message string instead of a bool. Callers decide validity from the text
        /// returned.
        /// </summary>
        string GetValidateSenderNumberMessage(string number, int userId);
        /// <summary>
        /// هزینه‌ی ارسال گروهی را محاسبه و بازگردانی می‌نماید
        /// </summary>
        /// <param name="user">صاحب حساب برای محاسبه بر اساس حساب او</param>
        /// <param name="sender">شماره درگیر که از طرف آن قصد ارسال پیام را دارند</param>
        /// <param name="numbers">شماره هایی که برای اینها قصد ارسال پیام را داریم</param>
        /// <param name="content">متن پیام</param>
        /// <returns>هزینه‌ی ارسال پیام گروهی</returns>
        /// <remarks>این متد ، هزینه های متفاوت شماره های موجود در گروه فروشی برای بودجه بندی را لحاظ می کند</remarks>
        decimal GetGroupSendSmsCost(User user, string sender, string[] numbers, string content, bool isSpecialBankContact = false);
        /// <summary>
        /// voiceDuration comes back alongside the total, so a caller gets cost and length from one
        /// lookup.
        /// </summary>
        decimal GetGroupSendVoiceSmsCost(User user, string[] numbers, string voiceId, out int voiceDuration);
        /// <summary>
        /// گرفتن قیمت از کل و قیمت هر شماره برای ارسال ویس
        /// </summary>
        SendSmsCostInfo GetVoiceSmsCostPerNumber(User user, string voiceId, out int voiceDuration);
        /// <summary>
        /// هزینه‌ی ارسال پیامک را محاسبه نموده و بازمی‌گرداند
        /// </summary>
        /// <param name="user">صاحب حساب</param>
        /// <param name="sender">شماره درگیر که از ان برای ارسال پیامک استفاده می نماید</param>
        /// <param name="text">متن پیامک</param>
        /// <returns>هزینه‌ی ارسال پیامک</returns>
        SendSmsCostInfo GetSendSmsCost(User user, string sender, string text, bool isSpecialBankContact = false
            , SMSPanel.Domain.Enums.SMSSendMethod sendMehod = SMSPanel.Domain.Enums.SMSSendMethod.UnknownMethod);
        /// <summary>
        /// Takes no sender, unlike GetSendSmsCost, so the price here cannot vary by sending number.
        /// </summary>
        decimal GetIrancellBtsSendSmsCost(User user, string text);
        /// <summary>
        /// شماره‌های موجود در بایت را بررسی و ارسال‌های مخابراتی را اضافه می‌نماید
        /// </summary>
        /// <param name="inputs">شماره‌های موجود در بایت</param>
        /// <param name="bulkSmsInfo">اطلاعات بایت</param>
        void CheckNumbers(User user, IEnumerable<string> inputs, BulkSmsInfo bulkSmsInfo, bool sendToTelecomBlackListFromSim, bool isSpecialBankContact = false);
        /// <summary>
        /// Only the Rahyab and Sls report methods take the 48-hour flag. Both default it to false.
        /// </summary>
        bool RahyabPrepareDeliveryReport(SMSPanel.Domain.Models.SMSInOutBox smsInOutBox, out string errorMessage
            , bool is48HourseDeliveryReport = false);
        bool MagfaPrepareDeliveryReport(SMSPanel.Domain.Models.SMSInOutBox smsInOutBox, out string errorMessage);
        /// <summary>
        /// emailAlarm is required here, with no default, unlike the Rahyab and Sls variants.
        /// </summary>
        bool AsanakPrepareDeliveryReport(SMSPanel.Domain.Models.SMSInOutBox smsInOutBox, bool emailAlarm,
            out string errorMessage);
        bool SlsPrepareDeliveryReport(SMSPanel.Domain.Models.SMSInOutBox smsInOutBox, out string errorMessage
            , bool is48HourseDeliveryReport = false, bool reDeliveryReport = false);
        BulkSendSmsModel DoGroupSendSlsAgeAndSex(AgeAndSexSend ageAndSexSend);
        System.Collections.Generic.List<MessageStatus> GetSlsMessagesStatus(int userId, IEnumerable<long> messagesId);
        System.Collections.Generic.List<node> GetSlsTreeNodes(int userId, SlsSetting slsSetting, int treeNodeId = 0);
        /// <summary>
        /// Ages are passed as strings. prefixNumber is nullable, so null is distinct from any
        /// prefix.
        /// </summary>
        int GetSlsTreeNodeNumberCount(int userId, int nodeId, string startAge, string endAge, int? prefixNumber,
            AgeAndSexSendGender gender, AgeAndSexSendMobileType mobileType);
        /// <summary>
        /// force, emailAlarm and reDeliveryReport are separate switches. Only reDeliveryReport has
        /// a default.
        /// </summary>
        bool PrepareDeliveryReport(SMSPanel.Domain.Models.SMSInOutBox smsInOutBox, bool force, bool emailAlarm, out string errorMessage, bool reDeliveryReport = false);
        bool PrepareVoiceDeliveryReport(SMSPanel.Domain.Models.SMSInOutBox smsInOutBox, out int recSuccess,
            out int recFailed, out string errorMessage);
        DeliverySummaryResponseModel SmsGatewayDeliverySummary(SMSPanel.Domain.Models.SMSInOutBox smsInOutBox);
        SmsgatewayGetPeriorityResponseModel GetSMSGatewaySMSPeriority(SMSPanel.Domain.Models.SMSInOutBox smsInOutBox);
        SmsgatewaySetPeriorityResponseModel SetSMSGatewaySMSPeriority(int smsInOutBoxId, int periority);
        /// <summary>
        /// toDbFormat picks the conversion direction. A value converted one way goes back only with
        /// the opposite flag.
        /// </summary>
        int TranslatePeriority(int periority, bool toDbFormat);
        SmsgatewayQueueStatusResponseModel GetSmsGatewayQueueStatus();
        /// <summary>
        /// Each of these four builds SmsInfo from stored details for one carrier. Use the one
        /// matching the carrier that sent the details.
        /// </summary>
        SmsInfo GetRahyabSmsInfo(IEnumerable<SMSInOutBoxDetail> smsInOutBoxDetails);
        SmsInfo GetMagfaSmsInfo(IEnumerable<SMSInOutBoxDetail> smsInOutBoxDetails);
        SmsInfo GetSlsSmsInfo(IEnumerable<SMSInOutBoxDetail> smsInOutBoxDetails);
        SmsInfo GetAsanakSmsInfo(IEnumerable<SMSInOutBoxDetail> smsInOutBoxDetails);
        /// <summary>
        /// sendRepetitive decides how duplicate numbers in inputs are handled.
        /// </summary>
        IEnumerable<string> RemoveBlackListAndManageRepetitive(int userId, IEnumerable<string> inputs, bool sendRepetitive);

        bool PrepareDeliveryReportForManyToMany(EntityType entityType, int entityId, bool emailAlarm,
            out string errorMessage, bool senderIsSwapAbleAccount = false);

        /// <summary>
        /// Takes one content per message, not a single text as GetSendSmsCost does.
        /// </summary>
        SendSmsCostInfo GetSendSmsLikeToLikeCost(User user, string sender, string[] messageContents);
        List<string> ExtractTelecomBlackListNumbers(int userId, List<string> numbers);


        (long batchID, string errorMessage) DoGroupSendRpgAgeAndSex(SMSPanel.Domain.Models.AgeAndSexSend ageAndSexSend);
        /// <summary>
        /// Returns the same MessageStatus type as GetSlsMessagesStatus.
        /// </summary>
        List<SLS.SmartSms.Samples.Logic.MessageStatus> GetRpgMessagesStatus(int userId, IEnumerable<long> messagesId);
        /// <summary>
        /// batchCount is passed separately from the list, so it is not taken from the list's
        /// length.
        /// </summary>
        bool CandooPrepareDeliveryReport_New(List<SMSInOutBoxDetailDeliveryModel> list, int batchCount, bool is48HourDelivery, out string errorMessage);

        /// <summary>
        /// Recipient comes before sender here; swapping strTo and strFrom compiles without error.
        /// </summary>
        void ManageIncomingMessagesFromOperators(string strTo, string strFrom, string txtMessage, int smsCodeReaderStatus = 0);

        bool PmeliPrepareDeliveryReport(List<SMSInOutBoxDetailDeliveryModel> list, bool is48HourDelivery, out string errorMessage);
    }
}
