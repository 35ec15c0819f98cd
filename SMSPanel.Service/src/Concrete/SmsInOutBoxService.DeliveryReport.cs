/*
 * Runs the panel's outbound bulk sends by region, age and sex, fetches delivery reports, and
 * manages message priority on a GSM gateway. Each SLS web-service call uses the credentials stored
 * for the account's top-level parent user. PrepareDeliveryReport first checks a configured
 * time-window limit and whether the sender line supports delivery reports. It then dispatches, by
 * the route derived from the sender number, to a route-specific handler;
 * RahyabPrepareDeliveryReport, shown here, updates detail rows, refunds failed sends and clears
 * the request flag. The priority, queue-status and delivery-summary methods each create a fresh
 * GsmWebServiceClient and fall back to a locally built failure response if the call throws.
 */
using Hira.Gsm.Api;
using Hira.Gsm.Api.Models;
using SLS.SmartSms.Samples.Logic;
using SMSPanel.ArianTellWebService;
using SMSPanel.Common;
using SMSPanel.Common.Enums;
using SMSPanel.Domain.Abstract;
using SMSPanel.Domain.Concrete;
using SMSPanel.Domain.Enums;
using SMSPanel.Domain.Helpers;
using SMSPanel.Domain.Models;
using SMSPanel.Service.Abstract;
using SMSPanel.ZarinCallWebService;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using SMSPanel.Common.Extensions;
using System.Web;
using System.Web.Helpers;

namespace SMSPanel.Service.Concrete
{
    public partial class SmsInOutBoxService : ISmsInOutBoxService
    {
        #region SlsGroupSend
        /// <summary>
        /// Builds a single batch filter from the request, sends it through SmsWebService.BulkSend,
        /// and returns the service's result; any failure from the web service reaches the caller.
        /// </summary>
        public BulkSendSmsModel DoGroupSendSlsAgeAndSex(AgeAndSexSend ageAndSexSend)
        {
            // Credentials come from the top parent's SLS setting, so every sub-user in one tree
            // sends under the same account.
            var topUserId = _userRepository.GetTopParent(ageAndSexSend.Users_ID_Creator);
            var setting = _settingRepository.GetSlsSetting(topUserId);

            // A city node, when given, narrows the target over the state node; with neither set,
            // NodeId stays null.
            var nodeId = ageAndSexSend.CityNodeId ?? ageAndSexSend.StateNodeId;
            var bulksSendBatch = new BulksSendBatchModel()
            {
                NodeId = nodeId,
                Count = ageAndSexSend.Count
            };
            // Only the filters the caller supplied are copied; the rest keep the model's defaults.
            if (ageAndSexSend.StartAge != null)
                bulksSendBatch.StartAge = (byte?)ageAndSexSend.StartAge;
            if (ageAndSexSend.EndAge != null)
                bulksSendBatch.EndAge = (byte?)ageAndSexSend.EndAge;
            if (ageAndSexSend.StartRow != null)
                bulksSendBatch.StartRow = ageAndSexSend.StartRow;
            if (ageAndSexSend.PrefixNumber != null)
                bulksSendBatch.PrefixNumber = ageAndSexSend.PrefixNumber;
            // Both Empty and NotSet mean "no filter", so neither is sent; any other value is cast
            // to its underlying number.
            if (ageAndSexSend.Gender != AgeAndSexSendGender.Empty && ageAndSexSend.Gender != AgeAndSexSendGender.NotSet)
                bulksSendBatch.Gender = (byte?)ageAndSexSend.Gender;
            if (ageAndSexSend.MobileType != AgeAndSexSendMobileType.Empty && ageAndSexSend.MobileType != AgeAndSexSendMobileType.NotSet)
                bulksSendBatch.MobileType = (byte?)ageAndSexSend.MobileType;

            // The recipient list carries one entry, the batch's string form, not phone numbers.
            ICollection<string> batches = new System.Collections.ObjectModel.Collection<string>();
            batches.Add(bulksSendBatch.ToString());
            // Text is passed through ToArabic and then HTML-encoded. Sending is allowed between
            // hours 8 and 19 and expires one year after the chosen start.
            var bulkSendSmsRequest = new BulkSendSmsRequestModel
            {
                Message = HttpUtility.HtmlEncode(ageAndSexSend.Content.ToArabic()),
                Originator = ageAndSexSend.SenderLine.Number,
                Recipients = batches,
                SendDate = new BulkSendSmsRequestModel.RequestSendDate
                {
                    StartAllowTime = 8,
                    EndAllowTime = 19,
                    StartDate = ageAndSexSend.SendDateTime,
                    ExpireDate = ageAndSexSend.SendDateTime.AddYears(1)
                }
            };
            BulkSendSmsModel param;
            try
            {
                param = SmsWebService.BulkSend(setting.UserId, setting.Password, bulkSendSmsRequest);
            }
            catch (Exception exception)
            {
                exception.GetExceptionErrorMessage();
                var errorMsg = $"بروز خطاء در تایید ارسال سن و جنسیت با کد پیگیری {ageAndSexSend.ID}";
                // A bare throw rethrows the original exception with its stack trace intact.
                throw;
            }

            return param;
        }
        #endregion

        #region GetSlsMessagesStatus
        /// <summary>
        /// Passes the message ids unchanged to the web service under the top parent's credentials
        /// and returns the service's list as-is.
        /// </summary>
        public List<MessageStatus> GetSlsMessagesStatus(int userId, IEnumerable<long> messagesId)
        {
            var topUserId = _userRepository.GetTopParent(userId);
            var setting = _settingRepository.GetSlsSetting(topUserId);
            var param = SmsWebService.GetMessagesStatus(setting.UserId, setting.Password, messagesId);
            return param;
        }
        #endregion

        #region GetSlsTreeNodes
        /// <summary>
        /// A caller that already holds an SLS setting can pass it to skip the two repository
        /// lookups; with null, it is resolved from the user's top parent. The default node id of 0
        /// is sent as it stands.
        /// </summary>
        public List<node> GetSlsTreeNodes(int userId, SlsSetting slsSetting, int treeNodeId = 0)
        {
            if (slsSetting == null)
            {
                var topUserId = _userRepository.GetTopParent(userId);
                slsSetting = _settingRepository.GetSlsSetting(topUserId);
            }
            var param = SmsWebService.GetTreeNodes(slsSetting.UserId, slsSetting.Password, treeNodeId);
            return param;
        }

        /// <summary>
        /// Builds the same kind of batch filter as the group send, but from raw inputs, and returns
        /// the number of recipients the service counts for it.
        /// </summary>
        public int GetSlsTreeNodeNumberCount(int userId, int nodeId, string startAge, string endAge,
            int? prefixNumber, AgeAndSexSendGender gender, AgeAndSexSendMobileType mobileType)
        {
            var topUserId = _userRepository.GetTopParent(userId);
            var setting = _settingRepository.GetSlsSetting(topUserId);

            var bulkSendSmsBatch = new BulksSendBatchModel
            {
                NodeId = nodeId,
            };
            // Empty or null age strings leave the bound unset; other strings are converted with
            // ToNullableByte.
            if (!String.IsNullOrEmpty(startAge)) bulkSendSmsBatch.StartAge = startAge.ToNullableByte();
            if (!String.IsNullOrEmpty(endAge)) bulkSendSmsBatch.EndAge = endAge.ToNullableByte();
            // The prefix is turned into a string and parsed back, so 912 goes to "912" and returns
            // as 912.
            if (prefixNumber.HasValue) bulkSendSmsBatch.PrefixNumber = Convert.ToString(prefixNumber.Value).ToNullableInt32();
            // Unlike the group send, this path reads the enum's number through GetValue() before
            // the byte cast.
            if (gender != AgeAndSexSendGender.Empty && gender != AgeAndSexSendGender.NotSet) bulkSendSmsBatch.Gender = (byte?)(gender.GetValue());
            if (mobileType != AgeAndSexSendMobileType.Empty && mobileType != AgeAndSexSendMobileType.NotSet) bulkSendSmsBatch.MobileType = (byte?)(mobileType.GetValue());

            var param = SmsWebService.GetTreeNodeCount(setting.UserId, setting.Password, bulkSendSmsBatch);
            return param;
        }
        #endregion
        /// <summary>
        /// Voice messages use a single handler. The empty string assigned first is replaced by
        /// whatever the out parameter of ZarinCallPrepareDeliveryReport sets.
        /// </summary>
        public bool PrepareVoiceDeliveryReport(SMSInOutBox smsInOutBox, out int recSuccess, out int recFailed, out string errorMessage)
        {
            errorMessage = String.Empty;
            return ZarinCallPrepareDeliveryReport(smsInOutBox, out recSuccess, out recFailed, out errorMessage);
        }
        /// <summary>
        /// Returns true when the route handler reports success. Returns false with errorMessage set
        /// when the time-window limit applies, the line has no delivery report, the route is
        /// unhandled, or an exception occurs.
        /// </summary>
        public bool PrepareDeliveryReport(SMSInOutBox smsInOutBox, bool force, bool emailAlarm, out string errorMessage, bool reDeliveryReport = false)
        {
            // The immediate caller is read from the stack; frame 1 is the method that called this
            // one. A call from GetFinalDeliveryBase_DeliveryReport marks the request as a 48-hour
            // report, which changes what the Rahyab, SLS and Rpg handlers accept.
            var methodBase = new StackTrace().GetFrame(1)?.GetMethod();
            var type = methodBase.DeclaringType;
            var name = methodBase.Name;
            var is48HourDeliveryReport = name == "GetFinalDeliveryBase_DeliveryReport";


            var result = false;
            try
            {
                errorMessage = String.Empty;

                // The delivery-report limitation rules are read from the setting with key 1.
                var deliveryReportSetting = _settingRepository.GetDeliveryReportSetting(1);
                if (QuickLog.VerboseLog)
                {

                    QuickLog.Log("foce", force.ToString(), "");
                }
                // A forced request skips the whole time-window check; the line-capability check
                // below still applies.
                if (!force)
                {

                    var forceAccessToGetDelivery =
                        _userRepository.UserHasForceAccessToGetDelivery(smsInOutBox.Users_ID_Creator);
                    // Hour and minute are zero-padded and parsed, so hour 8 and minute 5 become
                    // "08:05", that is 8 h 5 min.
                    var limitationFromt =
                        TimeSpan.Parse(deliveryReportSetting.LimitationStartDateTimeHour.ToString("00") + ":" +
                                       deliveryReportSetting.LimitationStartDateTimeMinute.ToString("00"));
                    var limitationTo =
                        TimeSpan.Parse(deliveryReportSetting.LimitationEndDateTimeHour.ToString("00") + ":" +
                                       deliveryReportSetting.LimitationEndDateTimeMinute.ToString("00"));
                    // A null date becomes DateTime.MinValue. A null start therefore sets no lower
                    // bound, while a null end makes the date test fail, so the limit never blocks.
                    var limitationStartDate = deliveryReportSetting.LimitationStartDateTime.GetValueOrDefault().Date;
                    var limitationEndDate = deliveryReportSetting.LimitationEndDateTime.GetValueOrDefault().Date;

                    // The request is blocked only when every condition holds: the limit is active,
                    // the send method is not one of the two API methods or Robot, the user lacks
                    // force access, and today and the current time fall inside both inclusive
                    // ranges. If the start time is after the end time, such as 22:00 to 02:00, no
                    // time of day satisfies the range.
                    if (deliveryReportSetting.LimitationIsActive &&

                        smsInOutBox.SendMethod != SMSSendMethod.API_SystemNumber &&
                        smsInOutBox.SendMethod != SMSSendMethod.API_UserNumber &&
                        smsInOutBox.SendMethod != SMSSendMethod.Robot &&
                        !forceAccessToGetDelivery
                        && DateTime.Now.Date >= limitationStartDate && DateTime.Now.Date <= limitationEndDate
                        && DateTime.Now.TimeOfDay >= limitationFromt && DateTime.Now.TimeOfDay <= limitationTo)
                    {
                        errorMessage = deliveryReportSetting.LimitationMessage;
                        return false;
                    }
                }
                // This check runs even for forced requests, and it runs before any route handler.
                if (!_smsLineRepository.HasDeliveryReport(smsInOutBox.From))
                {
                    errorMessage = "خط " + smsInOutBox.From + " گزارش تحویل ندارد";
                    QuickLog.Log("delivery-line has no deliver", "from:" + smsInOutBox.From, "");

                    return false;
                }
                if (QuickLog.VerboseLog)
                {
                    QuickLog.Log("before switch", "from:" + smsInOutBox.From, "");
                }
                // The route is derived from the sender number. A route not listed here leaves
                // result false and errorMessage empty.
                switch (CommonHelper.GetSmsRoute(smsInOutBox.From))
                {
                    case SMSRoutes.Rahyab:
                    case SMSRoutes.RahyabGlobal:
                        // Only some handlers receive the extra flags: Rahyab and Rpg get the
                        // 48-hour flag, SLS also gets reDeliveryReport, and Asanak gets
                        // emailAlarm.
                        result = RahyabPrepareDeliveryReport(smsInOutBox, out errorMessage, is48HourDeliveryReport);
                        break;
                    case SMSRoutes.Candoo:
                    case SMSRoutes.CandooSimsatin:
                    case SMSRoutes.CandooSimsatinSimsatin:
                    case SMSRoutes.CandooSimsatin500:
                    case SMSRoutes.CandooSimcard:
                    case SMSRoutes.CandooSimcard500:
                    case SMSRoutes.CandooSimcardSimcard:
                        result = CandooPrepareDeliveryReport(smsInOutBox, out errorMessage);
                        break;
                    case SMSRoutes.Magfa:
                    case SMSRoutes.RadioRayanegan:
                        result = MagfaPrepareDeliveryReport(smsInOutBox, out errorMessage);
                        break;
                    case SMSRoutes.SLS:
                    case SMSRoutes.SmartSms:
                    case SMSRoutes.SmartSmsPostLine:
                        result = SlsPrepareDeliveryReport(smsInOutBox, out errorMessage, is48HourDeliveryReport, reDeliveryReport);
                        break;
                    case SMSRoutes.Asanak:
                    case SMSRoutes.LineApi:
                        result = AsanakPrepareDeliveryReport(smsInOutBox, emailAlarm, out errorMessage);
                        break;
                    case SMSRoutes.SimCard:
                    case SMSRoutes.Simcards:
                        result = SimCardPrepareDeliveryReport(smsInOutBox, out errorMessage);
                        break;
                    case SMSRoutes.Rpg:
                        result = Rpg5000PrepareDeliveryReport(smsInOutBox, out errorMessage, is48HourDeliveryReport);
                        break;

                }
                if (QuickLog.VerboseLog)
                {
                    QuickLog.Log("after switch", force.ToString(), "");
                }
                return result;
            }
            catch (Exception ex)
            {
                // The exception text is both logged and returned through errorMessage. Execution
                // then falls through to return result, which is still false if the throw came from
                // inside a handler.
                QuickLog.Log("PrepareDeliveryReport error", ex.GetExceptionErrorMessage(), "");
                errorMessage = ex.GetExceptionErrorMessage();
            }
            return result;
        }
        #region HIRA-GetPeriority-SetPeriority
        /// <summary>
        /// Retrive sms periority
        /// </summary>
        /// <param name="smsInOutBox"></param>
        /// <returns></returns>
        public SmsgatewayGetPeriorityResponseModel GetSMSGatewaySMSPeriority(SMSInOutBox smsInOutBox)
        {
            // The response starts as a success. A completed gateway call replaces it entirely,
            // while an exception marks this local object as failed and stores the error text in
            // it.
            SmsgatewayGetPeriorityResponseModel res = new SmsgatewayGetPeriorityResponseModel();
            res.Success = true;
            var failmessage = string.Empty;
            try
            {

                
                // A new client is built for each call from the URL in Helper.WebOneSimcardApiUrl.
                var _api = new GsmWebServiceClient(Helper.WebOneSimcardApiUrl);

                var request = new SmsgatewayGetPeriorityRequestModel();
                // The gateway finds the message by the panel's outbox id.
                request.smsPanelOutboxId = smsInOutBox.ID;
                res = _api.SmsgatewayGetPeriority(request);
            }

            catch (Exception ex)
            {
                SMSPanel.Common.QuickLog.Log("GetSMSGatewaySMSPeriority error", ex.GetExceptionErrorMessage());
                failmessage = ex.GetExceptionErrorMessage();
                res.Success = false;
                res.Message = failmessage;

            }
            return res;
        }

        /// <summary>
        /// Set priority of sms
        /// </summary>
        /// <param name="smsInOutBoxId"></param>
        /// <param name="periority"></param>
        /// <returns></returns>
        public SmsgatewaySetPeriorityResponseModel SetSMSGatewaySMSPeriority(int smsInOutBoxId, int periority)
        {
            // Follows the same pattern as the getter: a local success default is replaced by the
            // gateway's response or marked failed when an exception occurs.
            SmsgatewaySetPeriorityResponseModel res = new SmsgatewaySetPeriorityResponseModel();
            res.Success = true;
            var failmessage = string.Empty;
            try
            {


                var _api = new GsmWebServiceClient(Helper.WebOneSimcardApiUrl);

                var request = new SmsgatewaySetPeriorityRequestModel();
                request.smsPanelOutboxId = smsInOutBoxId;
                // The priority is sent exactly as given; no conversion through TranslatePeriority
                // happens here.
                request.priority = periority;
                res = _api.SmsgatewaySetPeriority(request);
            }
            catch (Exception ex)
            {
                SMSPanel.Common.QuickLog.Log("SetSMSGatewaySMSPeriority error", ex.GetExceptionErrorMessage());
                failmessage = ex.GetExceptionErrorMessage();
                res.Success = false;
                res.Message = failmessage;

            }
            return res;
        }
        
        /// <summary>
        /// Translate priority
        /// </summary>
        /// <param name="periority"></param>
        /// <param name="toDbFormat"></param>
        /// <returns></returns>
        public int TranslatePeriority(int periority, bool toDbFormat)
        {

            // The sentinel 100000 is returned unchanged in both directions, before any sign or
            // scale handling.
            var nullPriority = 100000;
            if(periority == nullPriority)
            {
                return nullPriority;
            }


            // Integer division keeps whole tens, so the count of 9s is (|p| / 10) * 2. For
            // example, 10 gives 2 nines (-99), 20 gives -9999, 30 gives -999999, 40 gives
            // -99999999, and 15 still gives -99.
            if (toDbFormat)
            {
                //from front to id
                periority = Math.Abs(periority);
                var repeatCount = (periority / 10) * 2;

                var newPeriority = "-";
                // The count is capped at 9, so 50 (count 10) and anything higher give -999999999.
                // Ten 9s would not fit in an int.
                if (repeatCount >= 10)
                {
                    repeatCount = 9;
                }
                for (int i = 1; i <= repeatCount; i++)
                {
                    newPeriority = newPeriority + "9";
                }

                // With an input below 10 the count is 0 and the result is 0, which the reverse
                // conversion also gives.
                return repeatCount == 0 ? 0 : int.Parse(newPeriority);
            }
            else
            {
                //db to front
                switch (periority)
                {
                    // Only the five values the forward conversion produces map back; every other
                    // value, including 0, reads as 0. Multiples of 10 from 10 to 50 round-trip
                    // exactly, while 60 comes back as 50.
                    case -999999999: 
                        return 50;
                    
                    case -99999999: 
                        return 40;
                    
                    case -999999: 
                        return 30;
                    case -9999: 
                        return 20;
                    
                    case -99: 
                        return 10;
                    default: 
                        return 0;

                }
            }
        }
        #endregion

        #region ملحوظات


        #region New Codes Store Here

        /// <summary>
        /// Get sms gateway queue status
        /// </summary>
        /// <returns></returns>
        public SmsgatewayQueueStatusResponseModel GetSmsGatewayQueueStatus()
        {
            // Takes no input. It returns the gateway's queue status, or a failed response holding
            // the exception text.
            SmsgatewayQueueStatusResponseModel res = new SmsgatewayQueueStatusResponseModel();
                res.Success = true;

            var failmessage = string.Empty;
            try
            {


                var _api = new GsmWebServiceClient(Helper.WebOneSimcardApiUrl);

                 res = _api.GetSmsgatewayQueueStatus();
            }
            
            catch (Exception ex)
            {
                SMSPanel.Common.QuickLog.Log("GetSmsGatewayQueueStatus error", ex.GetExceptionErrorMessage());
                failmessage = ex.GetExceptionErrorMessage();
                res.Success = false;
                res.Message = failmessage;

            }
            return res;
           
        }

        /// <summary>
        /// Applies the same time-window and line checks as PrepareDeliveryReport, but with no force
        /// option, so the limit is always evaluated. It then fetches the gateway's delivery summary
        /// for this outbox id.
        /// </summary>
        public DeliverySummaryResponseModel SmsGatewayDeliverySummary(SMSInOutBox smsInOutBox)
        {

            DeliverySummaryResponseModel res = new DeliverySummaryResponseModel();
            res.Success = true;
            var failmessage = string.Empty;
            try
            {

                // This reads the same key-1 setting as PrepareDeliveryReport, so both methods
                // share one set of limitation rules.
                var deliveryReportSetting = _settingRepository.GetDeliveryReportSetting(1);

                var forceAccessToGetDelivery =
                    _userRepository.UserHasForceAccessToGetDelivery(smsInOutBox.Users_ID_Creator);
                var limitationFromt =
                    TimeSpan.Parse(deliveryReportSetting.LimitationStartDateTimeHour.ToString("00") + ":" +
                                   deliveryReportSetting.LimitationStartDateTimeMinute.ToString("00"));
                var limitationTo =
                    TimeSpan.Parse(deliveryReportSetting.LimitationEndDateTimeHour.ToString("00") + ":" +
                                   deliveryReportSetting.LimitationEndDateTimeMinute.ToString("00"));
                var limitationStartDate = deliveryReportSetting.LimitationStartDateTime.GetValueOrDefault().Date;
                var limitationEndDate = deliveryReportSetting.LimitationEndDateTime.GetValueOrDefault().Date;

                // A null end date disables the block here just as in PrepareDeliveryReport,
                // because the date test fails against DateTime.MinValue.
                if (deliveryReportSetting.LimitationIsActive &&

                    smsInOutBox.SendMethod != SMSSendMethod.API_SystemNumber &&
                    smsInOutBox.SendMethod != SMSSendMethod.API_UserNumber &&
                    smsInOutBox.SendMethod != SMSSendMethod.Robot &&
                    !forceAccessToGetDelivery
                    && DateTime.Now.Date >= limitationStartDate && DateTime.Now.Date <= limitationEndDate
                    && DateTime.Now.TimeOfDay >= limitationFromt && DateTime.Now.TimeOfDay <= limitationTo)
                {
                    failmessage = deliveryReportSetting.LimitationMessage;
                    res.Success = false;
                    res.Message = failmessage;
                    return res;
                    }
                    // A line without delivery reports fails with a message naming the line, and no
                    // gateway call is made.
                    if (!_smsLineRepository.HasDeliveryReport(smsInOutBox.From))
                    {
                        failmessage = "خط " + smsInOutBox.From + " گزارش تحویل ندارد";
                        res.Success = false;
                        res.Message = failmessage;
                        return res;
                    }
                    if (QuickLog.VerboseLog)
                    {
                        QuickLog.Log("before switch", "from:" + smsInOutBox.From, "");
                    }
                    var _api = new GsmWebServiceClient(Helper.WebOneSimcardApiUrl);
                    // When the checks pass, the gateway response replaces res, including its Success and Message.
                    res = _api.DeliverySummary(smsInOutBox.ID);
                }

            catch (Exception ex)
            {
                // The log label is the same as the one PrepareDeliveryReport uses, so entries from
                // both methods share it.
                SMSPanel.Common.QuickLog.Log("PrepareDeliveryReport error", ex.GetExceptionErrorMessage());
                failmessage = ex.GetExceptionErrorMessage();
                res.Success = false;
                res.Message = failmessage;
            }
            return res;

        }
        


        #endregion

        #region HIRA-PrepareDeliveryReport

        /// <summary>
        /// Returns false only for the early timing checks. Once processing starts, it returns true
        /// even if an error was caught, in which case errorMessage holds the reason.
        /// </summary>
        public bool RahyabPrepareDeliveryReport(SMSInOutBox smsInOutBox, out string errorMessage,
            bool is48HourDeliveryReport = false)
        {
            errorMessage = String.Empty;
            // The cutoff is midnight six days before today; at 15:00 on day 10, sends before day 4
            // 00:00 are rejected. The 48-hour path skips this check, and a null ActionDateTime
            // makes the lifted comparison false, so it also passes.
            if (smsInOutBox.ActionDateTime < DateTime.Now.AddDays(-6).Date && !is48HourDeliveryReport)
            {
                errorMessage = "به علت اینکه مهلت یک هفته ای گرفتن گزارش پایان یافته است، امکان گرفتن گزارش تحویل  وجود ندارد";

                return false;
            }

            // A null ActionDateTime counts as DateTime.MinValue, which gives a very large
            // difference that passes the waiting checks below.
            var differenceMinute = (DateTime.Now - smsInOutBox.ActionDateTime.GetValueOrDefault()).TotalMinutes;
            // Larger sends must wait longer: more than 1000 up to 10000 recipients need 60
            // minutes, more than 10000 need 120 minutes, and 1000 or fewer have no wait here.
            if (smsInOutBox.Count > 1000 && smsInOutBox.Count <= 10000 && differenceMinute < 60)
            {
                errorMessage = "برای گرفتن گزارش تحویل یک ساعت بعد از ارسال اقدام نمایید";
                return false;
            }

            if (smsInOutBox.Count > 10000 && differenceMinute < 120)
            {
                errorMessage = "برای گرفتن گزارش تحویل دو ساعت بعد از ارسال اقدام نمایید";
                return false;
            }

            var userHaveOtpLine = _userOTPLineRepository.IsOTPUserLineNumber(smsInOutBox.From,
                smsInOutBox.Users_ID_Creator);
            // Math.Abs also treats an action time up to a minute in the future as too recent.
            // Single-recipient sends and the user's own OTP lines are exempt from the one-minute
            // wait.
            if (Math.Abs(differenceMinute) < 1 && !userHaveOtpLine)
            {
                if (smsInOutBox.Count != 1)
                {
                    errorMessage = "برای گرفتن گزارش تحویل حداقل یک دقیقه بعد از ارسال اقدام نمایید";
                    return false;
                }
            }
            // The Rahyab settings owner is chosen from the top parent: the two listed ids are kept
            // as they are, and any other falls back to 2201. The fallback sets errorMessage, yet
            // processing continues with that owner.
            var mainUserId = _userRepository.GetTopParent(smsInOutBox.Users_ID_Creator);
            switch (mainUserId)
            {
                case 2191:
                    mainUserId = 2191;
                    break;
                case 2201:
                    mainUserId = 2201;
                    break;
                default:
                    mainUserId = 2201;
                    errorMessage = "بروز مشکل در گرفتن گزارش تحویل لطفا با پشتیانی تماس بگیرید";
                    var logMessage = "صاحب تنظیمات رهیاب مشخص نشده است " +
                                     DateTime.Now.ToPersianString("dddd d MMMM yy 'ساعت' HH:mm");
                    break;
            }

            try
            {
                var rahyabSetting = _settingRepository.GetRahyabSetting(mainUserId);

                var smsInfo = new SmsInfo
                {
                    vUser = rahyabSetting.User,
                    vPass = rahyabSetting.Password,
                    vCompany = rahyabSetting.Company,
                    vIpAddress = rahyabSetting.IpAddress,
                    vBatchId = rahyabSetting.BatchId,
                    vPort = rahyabSetting.Port.ToString(CultureInfo.InvariantCulture)
                };
                // Block-listed rows are updated before the reference ids are read, so they are in
                // place before any status query runs.
                _smsInOutBoxDetailRepository.UpdateDeliveryRahyabForBlockList(smsInOutBox.ID);
                // Each Rahyab reference id is queried and updated on its own.
                var listRefId = _smsInOutBoxDetailRepository.GetRahyabRefIdList(smsInOutBox.ID).ToList();


                if (listRefId.Any())
                {
                    foreach (var refId in listRefId)
                    {
                        // Only the batch id, prefixed with "+", and the route go in this object;
                        // the credentials are passed separately from smsInfo.
                        var refIdSmsInfo = new SmsInfo
                        {
                            vBatchId = "+" + refId,
                            SMSRoute = SMSRoutes.RahyabGlobal
                        };
                        // Only detail rows that were sent but not yet delivered are fetched for
                        // this id. If there are none, the status query for the id is skipped.
                        var outboxListByRefId = _smsInOutBoxDetailRepository
                            .GetRahyabSentAndNotDeliveredByRefId(smsInOutBox.ID, refId, is48HourDeliveryReport).ToList();

                        if (outboxListByRefId.Any())
                        {
                            var param = Helper.GetRahyabSmsStatus(refIdSmsInfo, smsInfo.vUser, smsInfo.vPass,
                                smsInfo.vIpAddress, smsInfo.vCompany);

                            if (param.Count > 0)
                            {
                                var listBatchDelivery = new List<BatchDeliveryModel>();
                                foreach (var sms in outboxListByRefId)
                                {
                                    // A mobile number is changed to +98 form so it can match the
                                    // provider's format: "0123" becomes "+98123" and "123" also
                                    // becomes "+98123".
                                    var searchNumber = sms.Mobile.StartsWith("0") ? "+98" + sms.Mobile.Substring(1) : "+98" + sms.Mobile;

                                    // The first status whose receive number matches is used. A row
                                    // with no match is left untouched, and the status list is
                                    // copied to an array on each lookup.
                                    var item = param.ToArray().FirstOrDefault(x => ((ClsStatus.STC_SMSStatus)x).ReceiveNumber == searchNumber) as
                                        ClsStatus.STC_SMSStatus;
                                    if (item != null)
                                    {
                                        var deliveryStatus =
                                            Helper.RahyabDeliverConvert(item).GetValue();
                                        listBatchDelivery.Add(new BatchDeliveryModel()
                                        {
                                            Id = sms.SmsOutboxDetailId,
                                            DeliveryStatus = deliveryStatus
                                        });
                                    }
                                }
                                // All matched rows for this reference id are written in one batch
                                // call.
                                _smsInOutBoxDetailRepository.UpdateBatchDelivery(listBatchDelivery);
                            }
                        }
                    }
                }
                // The refund runs only when SetRefundProcess returns true. The number of refunded
                // items is then subtracted from the sent count.
                if (_smsInOutBoxRepository.SetRefundProcess(smsInOutBox.ID, true))
                {
                    var refundItemCount = DoRefundFaildSmsCost(smsInOutBox);
                    if (refundItemCount > 0)
                    {
                        _smsInOutBoxRepository.DecBlockListFromSentCount(smsInOutBox.ID, refundItemCount);
                    }
                }
                // The pending delivery-report request flag is cleared last, after updates and
                // refunds.
                _smsInOutBoxRepository.SetDeliveryReportRequest(smsInOutBox.ID, false);
            }
            catch (Exception ex)
            {
                // If the report has already been marked done, the refund and the flag clearing
                // still happen despite the error.
                if (_smsInOutBoxRepository.DeliveryReportIsDone(smsInOutBox.ID))
                {
                    if (_smsInOutBoxRepository.SetRefundProcess(smsInOutBox.ID, true))
                    {
                        var refundItemCount = DoRefundFaildSmsCost(smsInOutBox);
                        if (refundItemCount > 0)
                        {
                            _smsInOutBoxRepository.DecBlockListFromSentCount(smsInOutBox.ID, refundItemCount);
                        }

                    }

                    _smsInOutBoxRepository.SetDeliveryReportRequest(smsInOutBox.ID, false);
                }
                else if (ex.GetExceptionErrorMessage().Contains("Transaction (Process ID"))
                {
                    RahyabPrepareDeliveryReport(smsInOutBox, out errorMessage);
                }

                var logMessage = $"خطا در گزارش تحویل {smsInOutBox.From.GetSmsRoute().GetDescription()} ارسال با کد پیگیری {smsInOutBox.ID} : {DateTime.Now.ToPersianString("dddd d MMMM yy 'ساعت' HH:mm")}";
                QuickLog.Log("RahyabPrepareDeliveryReport error", logMessage + " " + ex.GetExceptionErrorMessage(), "");
                // A message already set, whether by the fallback owner branch or by the retry, is
                // kept; only an empty one is replaced with the log text.
                if (String.IsNullOrEmpty(errorMessage))
                {
                    errorMessage = logMessage;
                }
            }
            // Callers learn of errors caught after the timing checks only through errorMessage,
            // since the return value is true in either case.
            return true;
        }
        #endregion

        #endregion


    }
}
