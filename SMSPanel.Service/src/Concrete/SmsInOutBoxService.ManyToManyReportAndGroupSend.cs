/*
 * Prepares delivery reports for many-to-many sends and pushes group text and voice messages to the
 * configured SMS operator. PrepareDeliveryReportForManyToMany loads the send entity to get its
 * sender line, creator and refund type. It refuses inside the configured delivery limitation
 * window or when the line has no delivery report, and otherwise hands off to a route-specific
 * preparer. GroupSendSms normalizes the caller's SmsInfo, dispatches on SMSRoute to an
 * SmsOperatorSend method, then either applies provider feedback or moves the outbox record toward
 * retry, refund and the error box. GroupSendVoiceSms applies the same retry rule to ZarinCall
 * voice sends, and two Rpg helpers load Rpg5000 settings from the account's top parent.
 */
using SMSPanel.Domain.Abstract;
using SMSPanel.Domain.Entities;
using SMSPanel.Domain.Helpers;
using SMSPanel.Domain.Models;
using SMSPanel.Service.Abstract;
using SMSPanel.Service.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using SMSPanel.Common;
using SMSPanel.Common.Enums;
using SMSPanel.Common.Extensions;
using SMSPanel.Domain.Enums;
using SMSPanel.RPGWebService;
using SMSPanel.Service.Concrete.RpgAgeAndSex;
using SMSPanel.Service.Enums;
using SLS.SmartSms.Samples.Logic;
using GsmResult = Hira.Gsm.Api.GsmResult;

namespace SMSPanel.Service.Concrete
{
    public partial class SmsInOutBoxService : ISmsInOutBoxService
    {
        /// <summary>
        /// Returns true only when the route-specific preparer succeeds; every early refusal returns
        /// false with errorMessage filled in. senderIsSwapAbleAccount is passed only to the SimCard
        /// preparer, and emailAlarm only to the Asanak preparer.
        /// </summary>
        public bool PrepareDeliveryReportForManyToMany(EntityType entityType, int entityId, bool emailAlarm, out string errorMessage, bool senderIsSwapAbleAccount = false)
        {
            if (QuickLog.VerboseLog)
            {
                QuickLog.Log("begin PrepareDeliveryReportForManyToMany", "", "");
            }
            var result = false;
            errorMessage = String.Empty;
            // For entity types other than the two handled below, creatorUser stays 0 and smsLineNo
            // stays empty, and those defaults flow into the limitation and delivery-report checks.
            int creatorUser = 0;
            string smsLineNo = string.Empty;
            // BelsaNo is the fallback refund type, used when the send entity has no
            // RefundCostType of its own. Only the SLS and Rpg preparers receive this value.
            var tariffPriceRefundCostType = TariffPriceRefundCostType.BelsaNo;
            switch (entityType)
            {
                case EntityType.IntelligentSend:
                    var ins = _intelligentSendRepository.GetByID(entityId);
                    // A null RefundCostType on the entity falls back to BelsaNo, so the cast
                    // always gets a value.
                    tariffPriceRefundCostType = (TariffPriceRefundCostType)(ins.RefundCostType ?? TariffPriceRefundCostType.BelsaNo);
                    smsLineNo = ins.SenderLine.Number;
                    creatorUser = ins.Users_ID_Creator;
                    break;
                case EntityType.CorrespondingSend:
                    try
                    {
                        var cors = _correspondingSendRepository.GetByID(entityId);
                        tariffPriceRefundCostType = (TariffPriceRefundCostType)(cors.RefundCostType ?? TariffPriceRefundCostType.BelsaNo);
                        smsLineNo = cors.SenderLine.Number;
                        creatorUser = cors.Users_ID_Creator;
                    }
                    catch (Exception ex)
                    {
                        // The exception is written to the console and then rethrown unchanged, so
                        // a failed lookup still leaves this method.
                        Console.WriteLine(ex);
                        throw;
                    }
                    break;
            }

            //--------------------------
            //-- Delivery limitation
            //---
            var deliveryReportSetting = _settingRepository.GetDeliveryReportSetting(1, true);
            var userHasForceAccessToGetDelivery = _userRepository.UserHasForceAccessToGetDelivery(creatorUser);
            // Hour and minute are each padded to two digits before parsing. For example, hour 8
            // and minute 5 become "08:05", which parses to a TimeSpan of 8 hours 5 minutes.
            var limitationStartTimeSpan = TimeSpan.Parse(deliveryReportSetting.LimitationStartDateTimeHour.ToString("00") + ":" + deliveryReportSetting.LimitationStartDateTimeMinute.ToString("00"));
            var limitationEndTimeSpan = TimeSpan.Parse(deliveryReportSetting.LimitationEndDateTimeHour.ToString("00") + ":" + deliveryReportSetting.LimitationEndDateTimeMinute.ToString("00"));
            // A missing start or end date falls back to DateTime's default value, and only the
            // date parts are used for the day range.
            var limitationStartDate = deliveryReportSetting.LimitationStartDateTime.GetValueOrDefault().Date;
            var limitationEndDateTime = deliveryReportSetting.LimitationEndDateTime.GetValueOrDefault();
            var limitationEndDate = limitationEndDateTime.Date;

            // Blocking needs all of these: the limitation is active, the creator lacks forced
            // delivery access, today is on or after the start date, today is on or before the end
            // date, and the current time of day lies within the start and end times inclusive. The
            // dates are compared as ordinal "yyyy-MM-dd" strings, which sort the same as the
            // dates. With a window of 08:00 to 12:00 inside the date range, a request at 10:30 is
            // refused with LimitationMessage, while one at 13:00 goes on to the line check.
            if (deliveryReportSetting.LimitationIsActive && !userHasForceAccessToGetDelivery && string.CompareOrdinal(DateTime.Now.ToLatinDate("yyyy-MM-dd"), limitationStartDate.ToString("yyyy-MM-dd")) >= 0)
            {
                limitationEndDateTime = DateTime.Now;
                if (string.CompareOrdinal(limitationEndDateTime.Date.ToLatinDate("yyyy-MM-dd"), limitationEndDate.ToString("yyyy-MM-dd")) <= 0)
                {
                    limitationEndDateTime = DateTime.Now;
                    if (limitationEndDateTime.TimeOfDay >= limitationStartTimeSpan)
                    {
                        limitationEndDateTime = DateTime.Now;
                        if (limitationEndDateTime.TimeOfDay <= limitationEndTimeSpan)
                        {
                            if (QuickLog.VerboseLog)
                            {
                                QuickLog.Log("Delivery Limitation", "", "");
                            }
                            errorMessage = deliveryReportSetting.LimitationMessage;
                            return false;
                        }
                    }
                }
            }

            // A sender line without a delivery report is refused before any provider is called,
            // with a message that names the line.
            if (!_smsLineRepository.HasDeliveryReport(smsLineNo))
            {
                errorMessage = "خط " + smsLineNo + " گزارش تحویل ندارد";
                if (QuickLog.VerboseLog)
                {
                    QuickLog.Log("Delivery message", errorMessage, "");
                }
                return false;
            }
            // The route is derived from the sender line number. All four Candoo variants share one
            // preparer, and both AirTell variants share another. A route with no case here leaves
            // result false and errorMessage empty.
            switch (CommonHelper.GetSmsRoute(smsLineNo))
            {
                case SMSRoutes.Rahyab:
                    result = RahyabManyToManyPrepareDeliveryReport(entityType, entityId, out errorMessage);
                    break;
                case SMSRoutes.Magfa:
                    result = MagfaManyToManyPrepareDeliveryReport(entityType, entityId, out errorMessage);
                    break;
                case SMSRoutes.Candoo:
                case SMSRoutes.TwoWayCandoo:
                case SMSRoutes.ApirCandoo:
                case SMSRoutes.DirectCandoo:
                    result = CandooManyToManyPrepareDeliveryReport(entityType, entityId, out errorMessage);
                    break;
                case SMSRoutes.AirTell:
                case SMSRoutes.AirTell2Way:
                    result = ArianTellManyToManyPrepareDeliveryReport(entityType, entityId, out errorMessage);
                    break;
                case SMSRoutes.SLS:
                    result = SlsManyToManyPrepareDeliveryReport(entityType, entityId, tariffPriceRefundCostType, out errorMessage);
                    break;
                case SMSRoutes.Asanak:
                    result = AsanakManyToManyPrepareDeliveryReport(entityType, entityId, emailAlarm, out errorMessage);
                    break;
                case SMSRoutes.SimCard:
                    result = SimCardManyToManyPrepareDeliveryReport(entityType, entityId, out errorMessage, senderIsSwapAbleAccount);
                    break;
                case SMSRoutes.Rpg:
                    result = Rpg5000ManyToManyPrepareDeliveryReport(entityType, entityId, tariffPriceRefundCostType, out errorMessage);
                    break;
                default:
                    break;
            }
            return result;
        }

        /// <summary>
        /// The Rpg5000 settings come from the top parent of the send's creator, so every sub-user
        /// under one parent sends with the same Rpg account. The tuple from RpgAgeAndSexManager is
        /// returned unchanged.
        /// </summary>
        public (long batchID, string errorMessage) DoGroupSendRpgAgeAndSex(AgeAndSexSend ageAndSexSend)
        {
            var topParent = _userRepository.GetTopParent(ageAndSexSend.Users_ID_Creator);
            var setting = _settingRepository.GetRpg5000Setting(topParent, true);
            return RpgAgeAndSexManager.SendBulkSms(ageAndSexSend, setting);
        }
        /// <summary>
        /// Looks up message statuses with the Rpg5000 settings of the given user's top parent, the
        /// same account resolution used for age-and-sex sends.
        /// </summary>
        public List<MessageStatus> GetRpgMessagesStatus(int userId, IEnumerable<long> messagesId)
        {
            var topParent = _userRepository.GetTopParent(userId);
            var setting = _settingRepository.GetRpg5000Setting(topParent, true);
            return RpgAgeAndSexManager.GetMessagesStatus(messagesId, setting);
        }

        /// <summary>
        /// smsInfo is passed by ref because its message, number list, parts, virtual number and
        /// outbox fields are rewritten here and by the provider calls. The caller sees those
        /// changes. Success in the result means no exception escaped the send; provider-reported
        /// errors are handled inside and still end with Success true.
        /// </summary>
        public GroupSendResultModel GroupSendSms(SMSSendInvokedType sendInvokedType, ref SmsInfo smsInfo, User user,
            SmsOperatorSetting operatorSetting, int smsInOutBoxId, string ip, int maxRetryCount, SimCardSmsProvider simCardSmsProvider, int numbersCount,
            int smsGatewayDeviceNumber = 1)
        {
            //این متغیر به این دلیل ایجاد شده که فقط هنگام تغییر وضعیت ارسال به در حال ارسال اول
            //حتماً وضعیت درج در
            //کارتابل ارسال جاری به روز رسانی شود
            var operationResult = new GroupSendResultModel() { Success = false, StatusChangedToSending = false };

            // The first formatted number is kept outside the try so that the catch block can pass
            // it to the refund call even after a failure.
            string firstNumber = string.Empty;

            // Only the Asanak branch sets this flag. When it is true, all error and feedback
            // handling below is skipped.
            bool ProviderReturnTemplateError = false;
            try
            {
                // The message is trimmed, its line breaks are fixed and it is converted with
                // ToArabic before parsing, so SmsParts is computed on the text that is actually
                // sent.
                smsInfo.Message = smsInfo.Message.Trim().FixCrlf().ToArabic();
                // Runs of spaces collapse to one space, so "0912  0935" becomes "0912 0935" before
                // FormatDirectNumber splits and formats the list.
                smsInfo.MobileNumbers = Regex.Replace(smsInfo.MobileNumbers.Trim(), @" +", " ", RegexOptions.Singleline);
                smsInfo.SmsParts = Helper.ParseSms(smsInfo.Message, smsInfo.vNumber);
                var allNumbers = Helper.FormatDirectNumber(smsInfo.MobileNumbers).ToArray();
                firstNumber = allNumbers.FirstOrDefault();

                // Each route fills only its own result field on operationResult. GroupSendHasError
                // and the feedback methods read those fields later. A route with no case here
                // makes no provider call.
                switch (smsInfo.SMSRoute)
                {
                    case SMSRoutes.Rahyab:
                        operationResult.RahyabSendResult = SmsOperatorSend.RahyabGroupSend(allNumbers, ref smsInfo, operatorSetting.RahyabSetting);
                        break;
                    case SMSRoutes.Magfa:
                        operationResult.MagfaSendResult = SmsOperatorSend.MagfaGroupSend(allNumbers, ref smsInfo, operatorSetting.MagfaSetting);
                        break;
                    case SMSRoutes.SLS:
                    case SMSRoutes.SLSPattern:
                        operationResult.SlsSendResult = SmsOperatorSend.SlsGroupSend(smsInOutBoxId, allNumbers, ref smsInfo, operatorSetting.SlsSetting);
                        break;
                    case SMSRoutes.Asanak:
                        //ارسال با الگو 
                        //ممکن است در انتها سیستم پیغام این خط که در پرووایدر وارد شده است را برگرداند
                        operationResult.AsnakSendResult = SmsOperatorSend.AsanakGroupSend(allNumbers, ref smsInfo, operatorSetting.AsanakSetting, out ProviderReturnTemplateError);
                        break;
                    case SMSRoutes.SimCard:
                        // The SimCard path receives operationResult itself and records its outcome
                        // on it, instead of returning a result field.
                        DoPrepareSimCardSend(allNumbers, ref smsInfo, smsInOutBoxId, user, numbersCount, simCardSmsProvider, operatorSetting, operationResult, smsGatewayDeviceNumber);
                        break;
                    case SMSRoutes.Candoo:
                    case SMSRoutes.TwoWayCandoo:
                    case SMSRoutes.ApirCandoo:
                    case SMSRoutes.ApirCandooVoice:
                    case SMSRoutes.DirectCandoo:
                    case SMSRoutes.DirectCandooVoice:
                        operationResult.CandooSendResult = SmsOperatorSend.CandooGroupSend(allNumbers, ref smsInfo, smsInOutBoxId, operatorSetting.CandooSetting);
                        break;
                    case SMSRoutes.Rpg:
                        operationResult.Rpg5000SendSmsResponse = SmsOperatorSend.Rpg5000GroupSend(allNumbers, ref smsInfo, operatorSetting.Rpg5000Setting);
                        break;
                    case SMSRoutes.News:
                        //ارسال با خطوط جنرال
                        smsInfo.SmsInOutBoxId = smsInOutBoxId;
                        smsInfo.SmsOutboxCreatorUserId = user.ID;
                        smsInfo.SmsOutboxNumbersCount = numbersCount;
                        smsInfo.SmsOutboxSimCardSmsProvider = simCardSmsProvider;
                        smsInfo.SmsOutboxSimCardSmsGatewayDeviceNumber = smsGatewayDeviceNumber;
                        var topParent = _userRepository.GetTopParent(smsInfo.SmsOutboxCreatorUserId);
                        var newsLine = _settingRepository.GetValue(topParent, "NewsSend", "NewsLineNumber", "");
                        // The NewsSend/NewsLineNumber setting picks the provider by prefix: "1000"
                        // lines go through Rahyab with that account's Rahyab setting, and "5000"
                        // lines go through Armaghan. Any other value sends nothing and sets no
                        // result field.
                        if (newsLine.StartsWith("1000"))
                        {
                            // vNumber is overwritten with the news line so that the provider sends
                            // from it.
                            smsInfo.vNumber = newsLine;
                            var rahyabSetting = _settingRepository.GetRahyabSetting(topParent, true);
                            operationResult.RahyabSendResult = SmsOperatorSend.RahyabGroupSend(allNumbers, ref smsInfo, rahyabSetting);
                        }
                        else if (newsLine.StartsWith("5000"))
                        {
                            smsInfo.vNumber = newsLine;
                            operationResult.ArmaghanSendResults = SmsOperatorSend.ArmaghanGroupSend(allNumbers, ref smsInfo, smsInOutBoxId);
                        }
                        break;
                    case SMSRoutes.AzarakhshSMS:
                    case SMSRoutes.AzarakhshSMSTwoWay:
                    case SMSRoutes.AirTell:
                    case SMSRoutes.AirTell2Way:
                        operationResult.ArianTellSendResults = SmsOperatorSend.ArianTellGroupSend(allNumbers, ref smsInfo, smsInOutBoxId, operatorSetting.arianTellSetting);
                        break;
                    case SMSRoutes.PMeli:
                    case SMSRoutes.PMeli2Way:
                        operationResult.PMeliResultModel = SmsOperatorSend.PMeliGroupSend(allNumbers, ref smsInfo, smsInOutBoxId, operatorSetting.PMeliSetting);
                        break;
                    case SMSRoutes.Fanap:
                        operationResult.FanapSendResults = SmsOperatorSend.FanapGroupSend(allNumbers, ref smsInfo, smsInOutBoxId);
                        break;
                    case SMSRoutes.Armaghan:
                        operationResult.ArmaghanSendResults = SmsOperatorSend.ArmaghanGroupSend(allNumbers, ref smsInfo, smsInOutBoxId);
                        break;
                }

                if (!ProviderReturnTemplateError)
                {
                    if (SmsOperatorSend.GroupSendHasError(operationResult))
                    {
                        // An Asanak "Invalid message(s)" error still applies the feedback results
                        // before the shared error handling below runs.
                        if (smsInfo.SMSRoute == SMSRoutes.Asanak && operationResult.AsnakSendResult.@return.errorMsg.Contains("Invalid message(s)"))
                        {
                            DoApplyGroupSendSmsFeedbackResults(smsInOutBoxId, operationResult, ref smsInfo);
                        }
                        // Rahyab and News both fill RahyabSendResult, so their per-number results
                        // are updated on error in the same way.
                        if (smsInfo.SMSRoute == SMSRoutes.Rahyab || smsInfo.SMSRoute == SMSRoutes.News)
                        {
                            RahyabUpdateResultsOnError(smsInOutBoxId, operationResult, ref smsInfo);
                        }
                        // An inappropriate-content batch moves the record straight to the error
                        // box under that code. The refund and retry branches below are skipped in
                        // that case.
                        if ((smsInfo.SMSRoute == SMSRoutes.Rahyab || smsInfo.SMSRoute == SMSRoutes.News) && operationResult.RahyabSendResult.SendResult.Any(r => r.BatchId == "CDATA[INAPPROPRIATE_CONTENT"))
                        {
                            UpdateErrorGroupSend(smsInOutBoxId, "CDATA[INAPPROPRIATE_CONTENT");
                        }
                        else if (sendInvokedType == SMSSendInvokedType.Enqueue)
                        {
                            // Queued sends are retried. Only when the count returned by
                            // UpdateRetry exceeds maxRetryCount is the cost refunded and the
                            // record marked as a telecom error. For example, with maxRetryCount 3,
                            // a returned count of 3 leaves the record for another attempt and 4
                            // refunds it.
                            if (_smsInOutBoxRepository.UpdateRetry(smsInOutBoxId) > maxRetryCount)
                            {
                                try
                                {
                                    DoRefundNotSentSmsCost(user, smsInOutBoxId, ip, firstNumber, smsInfo.SendMethod);
                                    UpdateErrorGroupSend(smsInOutBoxId, "خطای مخابراتی");
                                }
                                catch (Exception ex)
                                {
                                    // A failed refund or status update is only logged, so the
                                    // method still returns Success true.
                                    QuickLog.Log("GroupSendSms:Error in refund cost", CommonHelper.GetExceptionErrorMessage(ex), "");
                                }
                            }
                        }
                        else
                        {
                            // Sends that are not queued get no retry: the cost is refunded and the
                            // record is marked as failed at once.
                            DoRefundNotSentSmsCost(user, smsInOutBoxId, ip, firstNumber, smsInfo.SendMethod);
                            UpdateErrorGroupSend(smsInOutBoxId, "خطای مخابراتی");
                        }
                    }
                    else
                    {
                        DoApplyGroupSendSmsFeedbackResults(smsInOutBoxId, operationResult, ref smsInfo);
                    }
                }

                // Reached after provider errors too, once they have been handled above.
                operationResult.Success = true;
            }
            catch (Exception exception)
            {
                switch (exception)
                {
                    case NoCreditException _:
                        // No-credit failures take their own status update and get no refund or
                        // retry.
                        UpdateNoCreditGroupSend(smsInOutBoxId, exception.Message);
                        operationResult.Success = false;
                        break;
                    case SendCostIsZeroException _:
                    case RouteNotExistException _:
                    case TariffNotDeterminedException _:
                        // These configuration and pricing failures go to the error box with the
                        // exception's own message. No refund is made and the retry count is not
                        // touched.
                        UpdateErrorGroupSend(smsInOutBoxId, exception.Message);
                        operationResult.Success = false;
                        break;
                    case XmsResponseException _:
                        // Only the result flag changes; the outbox record is left as it was.
                        operationResult.Success = false;
                        break;
                    default:
                        if (sendInvokedType == SMSSendInvokedType.Enqueue)
                        {
                            // The last batch of the listed detail ids is marked as failed before
                            // the retry count is checked. While retries remain, only Success false
                            // is returned.
                            _smsInOutBoxDetailRepository.UpdateLastBatchOnSendError(smsInfo.SMSRoute, smsInfo.Ids);
                            if (_smsInOutBoxRepository.UpdateRetry(smsInOutBoxId) > maxRetryCount) //اگر دفعات زیادی تلاش مجدد انجام شد رکورد در صندوق خطا قرار میگیرد
                            {
                                // The refund in the catch path passes an empty ip instead of the
                                // caller's ip.
                                DoRefundNotSentSmsCost(user, smsInOutBoxId, string.Empty, firstNumber, smsInfo.SendMethod);
                                UpdateErrorGroupSend(smsInOutBoxId, "خطای مخابراتی");
                                operationResult.Success = false;
                                QuickLog.Log("خطای اجرای سرویس ارسال و برگشت هزینه", $@"خطای سامانه در اجرای سرویس ارسال از خط {smsInfo.vNumber} ارسال با کد پیگیری {smsInOutBoxId} : {DateTime.Now.ToPersianString("dddd d MMMM yy 'ساعت' HH:mm")}");
                            }
                        }
                        else
                        {
                            DoRefundNotSentSmsCost(user, smsInOutBoxId, string.Empty, firstNumber, smsInfo.SendMethod);
                            UpdateErrorGroupSend(smsInOutBoxId, "خطای مخابراتی");
                            operationResult.Success = false;
                        }
                        break;
                }
            }

            return operationResult;
        }

        /// <summary>
        /// Returns only the Success flag. Success is true whenever no exception escaped, including
        /// when ZarinCall returned an error message. interactiveNumber is passed unchanged to
        /// ZarinCallGroupSend.
        /// </summary>
        public bool GroupSendVoiceSms(User user, ref VoiceSMSInfo voiceSMSInfo, int smsInOutBoxId, string ip, int maxRetryCount, int numbersCount, int interactiveNumber = 0)
        {
            //این متغیر به این دلیل ایجاد شده که فقط هنگام تغییر وضعیت ارسال به در حال ارسال اول
            //حتماً وضعیت درج در
            //کارتابل ارسال جاری به روز رسانی شود
            var operationResult = new GroupSendResultModel() { Success = false, StatusChangedToSending = false };

            string firstNumber = string.Empty;

            try
            {
                // The number list is normalized as in GroupSendSms. ZarinCall is the only provider
                // on this path.
                voiceSMSInfo.MobileNumbers = Regex.Replace(voiceSMSInfo.MobileNumbers.Trim(), @" +", " ", RegexOptions.Singleline);
                var allNumbers = Helper.FormatDirectNumber(voiceSMSInfo.MobileNumbers).ToArray();
                firstNumber = allNumbers.FirstOrDefault();
                operationResult.ZarinCallResultModel = SmsOperatorSend.ZarinCallGroupSend(allNumbers, smsInOutBoxId, ref voiceSMSInfo, interactiveNumber);
                // A non-empty ErrorMessage counts as a failed send. It raises the retry count, and
                // past maxRetryCount the record goes to the error box with the provider's message.
                // No refund call is made in this method.
                if (!string.IsNullOrEmpty(operationResult.ZarinCallResultModel.ErrorMessage))
                {
                    if (_smsInOutBoxRepository.UpdateRetry(smsInOutBoxId) > maxRetryCount)
                    {
                        try
                        {
                            UpdateErrorGroupSend(smsInOutBoxId, operationResult.ZarinCallResultModel.ErrorMessage);
                        }
                        catch (Exception ex)
                        {
                            QuickLog.Log("GroupSendVoiceSms:Error in refund cost", CommonHelper.GetExceptionErrorMessage(ex), "");
                        }
                    }
                }
                else
                {
                    // On success, the returned MessageID is recorded for the outbox record, with
                    // voiceSMSInfo passed by ref.
                    ZarinCallUpdateResult(smsInOutBoxId, operationResult.ZarinCallResultModel.MessageID, ref voiceSMSInfo);
                }

                operationResult.Success = true;
            }
            catch (Exception exception)
            {
                switch (exception)
                {
                    case NoCreditException _:
                        UpdateNoCreditGroupSend(smsInOutBoxId, exception.Message);
                        operationResult.Success = false;
                        break;
                    case SendCostIsZeroException _:
                    case RouteNotExistException _:
                    case TariffNotDeterminedException _:
                        UpdateErrorGroupSend(smsInOutBoxId, exception.Message);
                        operationResult.Success = false;
                        break;
                    default:
                        // Unlike GroupSendSms, every unexpected exception here is handled as a
                        // queued send. The batch is marked failed under the ZarinCall route and
                        // the retry count is checked.
                        _smsInOutBoxDetailRepository.UpdateLastBatchOnSendError(SMSRoutes.ZarinCall, voiceSMSInfo.Ids);
                        if (_smsInOutBoxRepository.UpdateRetry(smsInOutBoxId) > maxRetryCount) //اگر دفعات زیادی تلاش مجدد انجام شد رکورد در صندوق خطا قرار میگیرد
                        {
                            UpdateErrorGroupSend(smsInOutBoxId, "خطای مخابراتی");
                            operationResult.Success = false;
                            QuickLog.Log("خطای اجرای سرویس ارسال و برگشت هزینه", $@"خطای سامانه در اجرای سرویس ارسال از خط ZarinCall ارسال با کد پیگیری {smsInOutBoxId} : {DateTime.Now.ToPersianString("dddd d MMMM yy 'ساعت' HH:mm")}");
                        }
                        break;
                }
            }
            return operationResult.Success;
        }
    }
}
