/*
 * Runs one group SMS send for a stored outbox item, from checks through billing to dispatch and
 * result handling. DoGroupSendSms loads the item and rejects large sends by blocked creators and
 * items acting more than three days ago. It then normalizes the message and numbers, prices the
 * send, and moves waiting or queued items to sending. It charges credit when the send method or
 * status calls for it, confirms the charge was recorded, and hands the formatted numbers to the
 * gateway chosen by the route. Failed results either count a retry for queued sends, refunding
 * once retries exceed maxRetryCount, or refund at once; successful results are written back to the
 * item.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Dapper;
using SLS.SmartSms.Samples.Logic;
using SMSPanel.ArianTellWebService;
using SMSPanel.Common;
using SMSPanel.Common.Enums;
using SMSPanel.Common.Extensions;
using SMSPanel.Domain.Abstract;
using SMSPanel.Domain.Entities;
using SMSPanel.Domain.Enums;
using SMSPanel.Domain.Helpers;
using SMSPanel.Domain.Models;
using SMSPanel.RPGWebService;
using SMSPanel.Service.Abstract;
using SMSPanel.Service.Enums;
using SMSPanel.Service.Models;

namespace SMSPanel.Service.Concrete
{
    public partial class SmsInOutBoxService : ISmsInOutBoxService
    {

        /// <summary>
        /// smsInfo is passed by ref, so the trimmed message, the parsed parts and any
        /// route-specific change, such as a replaced sender number, reach the caller. The returned
        /// model's StatusChangedToSending reports whether this call moved the item to sending. Its
        /// Success is set only when the whole try block completes.
        /// </summary>
        public GroupSendResultModel DoGroupSendSms(SMSSendInvokedType sendInvokedType, User user, int smsInOutBoxId, SMSStatus smsStatus, int numbersCount, ref SmsInfo smsInfo,
            SmsOperatorSetting operatorSetting, string ip, int maxRetryCount, SimCardSmsProvider simCardSmsProvider, bool? smsDecreaseCostIsDone, int smsGatewayDeviceNumber = 1, bool isWebServiceSend = false)
        {
            // Both flags start false, so an early return or a caught exception leaves a failed
            // result.
            var resultModel = new GroupSendResultModel() { Success = false, StatusChangedToSending = false };

            // The no-bulk check below uses the item's stored creator, not the user parameter.
            var smsItem = _smsInOutBoxRepository.GetByID(smsInOutBoxId, true);
            var creatorUserId = smsItem.Users_ID_Creator;
            
            // The limit applies only above 40000 numbers: 40000 passes, 40001 is rejected. This
            // check and the age check run before the try, so their exceptions reach the caller
            // directly and skip the refund and retry handling below.
            if (Helper.UserIdsWithNoBulkSendPermission.Contains(creatorUserId) && numbersCount > 40000)
            {
                UpdateErrorGroupSend(smsInOutBoxId, "این کاربر مجاز به ارسال انبوه نمی باشد");
                QuickLog.Log("DoGroupSendSms  error UserIdsWithNoBulkSendPermission " + smsInfo.SendMethod.GetName(), $"این کاربر مجاز به ارسال انبوه نمی باشد {smsInOutBoxId}");
                throw new SendCostIsZeroException("این کاربر مجاز به ارسال انبوه نمی باشد");
            }

            // not send old sms
            if(smsItem.ActionDateTime != null && smsItem.ActionDateTime < DateTime.Now.AddDays(-3))
            {
                // Reached only when ActionDateTime is set and earlier than now minus three days.
                // An item four days old fails, one two days old passes, and a null ActionDateTime
                // never fails.
                UpdateErrorGroupSend(smsInOutBoxId, "ارسال های قدیمی تر از 3 روز قابل ارسال نمی باشند");
                QuickLog.Log("DoGroupSendSmS try to send old sms- Error" + smsInfo.SendMethod.GetName(), $"ارسال های قدیمی تر از 3 روز قابل ارسال نمی باشند {smsInOutBoxId}");
                throw new Exception("ارسال های قدیمی تر از 3 روز قابل ارسال نمی باشند");
            }

            // Declared outside the try so the catch can pass it to the refund call; it stays empty
            // if an exception comes before the numbers are formatted.
            var firstNumber = string.Empty;
            try
            {
                // RouteNotExistException is caught below and recorded as an error, with no retry
                // or refund.
                if (smsInfo.SMSRoute == SMSRoutes.NotSet)
                {
                    throw new RouteNotExistException("لطفا مسیر را مشخص کنید");
                }

                var isAllSent = false;
                // The message is normalized before ParseSms and GetSendSmsCost read it, so parts
                // and price match the text actually sent.
                smsInfo.Message = smsInfo.Message.Trim().FixCrlf().ToArabic();
                // Runs of spaces collapse to one before the numbers are formatted, e.g. "a   b"
                // becomes "a b".
                smsInfo.MobileNumbers = Regex.Replace(smsInfo.MobileNumbers.Trim(), @" +", " ", RegexOptions.Singleline);
                smsInfo.SmsParts = Helper.ParseSms(smsInfo.Message, smsInfo.vNumber);
                var formattedMobileNumbers = Helper.FormatDirectNumber(smsInfo.MobileNumbers).ToArray();
                // FirstOrDefault gives null when no number was formatted; this value is passed to
                // the charge and refund calls.
                firstNumber = formattedMobileNumbers.FirstOrDefault();
                // Charging is on for the listed send methods, except on the one route that can
                // report isAllSent. The status check below can still force it on.
                var doDecreaseCost = smsInfo.SMSRoute != SMSRoutes.Asanak &&
                                     (smsInfo.SendMethod == SMSSendMethod.PersianWebServices ||
                                      smsInfo.SendMethod == SMSSendMethod.PersianWebServicesWithQueue ||
                                      smsInfo.SendMethod == SMSSendMethod.PersianWebServicesWithSingleCost ||
                                      smsInfo.SendMethod == SMSSendMethod.SimCard ||
                                      smsInfo.SendMethod == SMSSendMethod.SimCardInQueue ||
                                      smsInfo.SendMethod == SMSSendMethod.SimCardWithSpecificDevice ||
                                      smsInfo.SendMethod == SMSSendMethod.RpgWebPanelSend ||
                                      smsInfo.SendMethod == SMSSendMethod.PatternWebServices ||
                                      smsInfo.SendMethod == SMSSendMethod.PatternWebservicesInMultiLine ||
                                      smsInfo.SendMethod == SMSSendMethod.PatternWebServicesWithSpecialCost ||
                                      smsInfo.SendMethod == SMSSendMethod.PatternWebServicesWithSingleCost);
                // Stays zero unless a total is computed below for an admin account; it is handed
                // to DoDecSendSmsCost.
                decimal totalSmsCost = 0;
                // Only waiting or queued items are priced here and moved to sending, and for them
                // charging is forced on whatever the send method. Items in other statuses skip to
                // the charging step.
                if (smsStatus == SMSStatus.Waiting || smsStatus == SMSStatus.Queue)
                {
                    doDecreaseCost = true;
                    // Special-contact pricing is used only when the item links to a contact with a
                    // positive ID flagged IsSpecialBankContact.
                    var sendSmsCostInfo = smsItem.PostalCodeBankContacts_ID.HasValue && smsItem.PostalCodeBankContacts_ID > 0 &&
                                          _smsInOutBoxRepository.GetPostalCodeBankContact(
                                                  smsItem.PostalCodeBankContacts_ID.Value).IsSpecialBankContact
                        ? GetSendSmsCost(user, smsInfo.vNumber, smsInfo.Message, true, smsInfo.SendMethod)
                        : GetSendSmsCost(user, smsInfo.vNumber, smsInfo.Message, false, smsInfo.SendMethod);

                    // Writes the per-operator costs onto the item's detail rows; false means the
                    // write failed and the send stops with a cost error.
                    var dcs =
                        _smsInOutBoxDetailRepository.DoUpdateSmsCost(smsInOutBoxId, sendSmsCostInfo.HamrahAvalCost, sendSmsCostInfo.IrancellCost, sendSmsCostInfo.RightelCost);
                    if (!dcs)
                    {
                        UpdateErrorGroupSend(smsInOutBoxId, "خطا در محاسبه هزینه");
                        QuickLog.Log("DoGroupSendSms:Error(1001):" + smsInfo.SendMethod.GetName(), $"خطا در محاسبه هزینه {smsInOutBoxId}");
                        throw new SendCostIsZeroException("خطا در محاسبه هزینه");
                    }

                    // If this update fails, the method returns below without charging or sending.
                    resultModel.StatusChangedToSending = _smsInOutBoxRepository.UpdateStatus(smsInOutBoxId, SMSStatus.Sending);

                    // update total sms cost
                    if (dcs)
                    {
                        // The account from user.Users_ID is reloaded. For admin accounts other
                        // than two specific IDs, a total is computed with that account's own
                        // pricing.
                        var user2 = _userRepository.GetByID(user.Users_ID.Value);
                        if (user2.UserType == UserType.Admin && user2.ID != 2201 && user2.ID != 2191)
                        {
                            var sendSmsCostInfo2 = smsItem.PostalCodeBankContacts_ID.HasValue &&
                                                   smsItem.PostalCodeBankContacts_ID > 0 &&
                                                   _smsInOutBoxRepository
                                                       .GetPostalCodeBankContact(
                                                           smsItem.PostalCodeBankContacts_ID.Value).IsSpecialBankContact
                                ? GetSendSmsCost(user2, smsInfo.vNumber, smsInfo.Message, true, smsInfo.SendMethod)
                                : GetSendSmsCost(user2, smsInfo.vNumber, smsInfo.Message, false, smsInfo.SendMethod);

                            totalSmsCost = _smsInOutBoxDetailRepository.GetSmsTotalCost(smsInOutBoxId,
                                sendSmsCostInfo2.HamrahAvalCost, sendSmsCostInfo2.IrancellCost,
                                sendSmsCostInfo2.RightelCost);
                        }
                    }
                }

                // For waiting or queued items a failed status change returns Success false. For
                // other statuses StatusChangedToSending is always false here, so they continue.
                if (!resultModel.StatusChangedToSending)
                {
                    if (smsStatus == SMSStatus.Waiting || smsStatus == SMSStatus.Queue)
                    {
                        QuickLog.Log($"DoGroupSendSmS Error{smsInfo.SendMethod.GetName()} and Status = {smsStatus.GetValue()} , smsId is {smsInOutBoxId}", $"خطا در تغییر وضعیت به در حال ارسال {smsInOutBoxId}");
                        return resultModel;
                    }
                }


                if (doDecreaseCost)
                {
                    try
                    {
                        // Web service sends recompute the admin total with SMSSendMethod.NotSet,
                        // overwriting any total computed above.
                        if (isWebServiceSend)
                        {
                            var user2 = _userRepository.GetByID(user.Users_ID.Value);
                            if (user2.UserType == UserType.Admin && user2.ID != 2201 && user2.ID != 2191)
                            {
                                var sendSmsCostInfo2 = smsItem.PostalCodeBankContacts_ID.HasValue &&
                                                       smsItem.PostalCodeBankContacts_ID > 0 &&
                                                       _smsInOutBoxRepository
                                                           .GetPostalCodeBankContact(
                                                               smsItem.PostalCodeBankContacts_ID.Value)
                                                           .IsSpecialBankContact
                                    ? GetSendSmsCost(user2, smsInfo.vNumber, smsInfo.Message, true,
                                        SMSSendMethod.NotSet)
                                    : GetSendSmsCost(user2, smsInfo.vNumber, smsInfo.Message, false,
                                        SMSSendMethod.NotSet);

                                totalSmsCost = _smsInOutBoxDetailRepository.GetSmsTotalCost(smsInOutBoxId,
                                    sendSmsCostInfo2.HamrahAvalCost, sendSmsCostInfo2.IrancellCost,
                                    sendSmsCostInfo2.RightelCost);
                            }
                        }
                        // The detail costs are verified before any credit is taken. The resulting
                        // SendCostIsZeroException passes the inner catch without an extra error
                        // record.
                        if (!_smsInOutBoxRepository.DetailsCostIsDoneRight(smsInOutBoxId))
                        {
                            QuickLog.Log("DoGroupSendSms:Error(1002):" + smsInfo.SendMethod.GetName(), $"خطا در محاسبه هزینه {smsInOutBoxId}");
                            throw new SendCostIsZeroException("خطا در محاسبه هزینه");
                        }

                        decimal currentCredit;
                        // On failure DoDecSendSmsCost reports the credit through currentCredit.
                        // Zero is treated as a missing cost, and any other value as insufficient
                        // credit.
                        if (
                            !DoDecSendSmsCost(user, smsInOutBoxId, ip, firstNumber, smsInfo.SendMethod,
                                out currentCredit, totalSmsCost, isWebServiceSend))
                        {
                            if (currentCredit == 0)
                            {
                                UpdateErrorGroupSend(smsInOutBoxId, "هزینه ارسال در نظر گرفته نشده است");
                                QuickLog.Log("DoGroupSendSms:Error(1003):" + smsInfo.SendMethod.GetName(), $"خطا در محاسبه هزینه {smsInOutBoxId}");
                                throw new SendCostIsZeroException("هزینه ارسال در نظر گرفته نشده است");
                            }

                            else
                            {
                                UpdateErrorGroupSend(smsInOutBoxId, "اعتبار شما برای این ارسال کافی نمی باشد");

                                // Admins are notified only when the remaining credit is above
                                // 1000. For example, 500 records the error silently, while 5000
                                // also sends the notice.
                                if (currentCredit > 1000)
                                {
                                    SendSMSNotifyToAdmins(smsInOutBoxId + Environment.NewLine + "اعتبار شما برای این ارسال کافی نمی باش" +
                                                          Environment.NewLine + currentCredit +
                                                          Environment.NewLine + smsInfo.SendMethod.GetName());
                                }


                                throw new NoCreditException("اعتبار شما برای این ارسال کافی نمی باشد");
                            }
                        }

                        // The charge is read back and confirmed before the route is called, so no
                        // send goes out unpaid.
                        if (!_smsInOutBoxRepository.DecreaseCostIsDone(smsInOutBoxId))
                        {
                            UpdateErrorGroupSend(smsInOutBoxId, "خطا در اعمال هزینه ارسال: 1004");
                            QuickLog.Log("DoGroupSendSms:Error(1004):" + smsInfo.SendMethod.GetName(), $"خطا در اعمال هزینه ارسال {smsInOutBoxId}");
                            throw new NoCreditException("خطا در اعمال هزینه ارسال");
                        }

                        // Marking the item charged also sets the local flag, so the check below is
                        // skipped for this call.
                        if (_smsInOutBoxRepository.SetDecreaseCostIsDone(smsInOutBoxId))
                        {
                            smsDecreaseCostIsDone = true;
                        }
                    }
                    catch (Exception ex)
                    {
                        // The two cost exceptions are rethrown as they are. Any other failure
                        // first gets error code 1005 recorded and logged, then the outer catch
                        // handles it by type.
                        if (!(ex is SendCostIsZeroException || ex is NoCreditException))
                        {
                            UpdateErrorGroupSend(smsInOutBoxId, "خطا در اعمال هزینه ارسال: 1005");
                            QuickLog.Log("DoGroupSendSms:Error(1005):" + smsInfo.SendMethod.GetName(), ex.GetExceptionErrorMessage());
                        }

                        throw;
                    }
                }

                // Runs only when the caller passed false and no charge was marked here; null or
                // true skips it. The item must already show a recorded charge, otherwise it fails
                // as no-credit.
                if (smsDecreaseCostIsDone != null && !smsDecreaseCostIsDone.Value)
                {
                    if (!_smsInOutBoxRepository.DecreaseCostIsDone(smsInOutBoxId))
                    {
                        UpdateErrorGroupSend(smsInOutBoxId, "خطا در اعمال هزینه ارسال: 1006");
                        QuickLog.Log("DoGroupSendSms:Error(1006):" + smsInfo.SendMethod.GetName(), $"خطا در اعمال هزینه ارسال {smsInOutBoxId}");
                        throw new NoCreditException("خطا در اعمال هزینه ارسال");
                    }
                    _smsInOutBoxRepository.SetDecreaseCostIsDone(smsInOutBoxId);
                }

                // Each route fills its own result property on resultModel. A route not listed
                // sends nothing and leaves every result null.
                switch (smsInfo.SMSRoute)
                {
                    case SMSRoutes.Rahyab:
                        resultModel.RahyabSendResult = SmsOperatorSend.RahyabGroupSend(formattedMobileNumbers,
                            ref smsInfo, operatorSetting.RahyabSetting);
                        break;
                    case SMSRoutes.Magfa:
                        resultModel.MagfaSendResult = SmsOperatorSend.MagfaGroupSend(formattedMobileNumbers,
                            ref smsInfo, operatorSetting.MagfaSetting);
                        break;
                    case SMSRoutes.SpecialKhatt5000:
                    case SMSRoutes.SpecialKhatt5000_sepidar:
                        resultModel.SlsSendResult = SmsOperatorSend.SlsGroupSend(
                            smsInOutBoxId, formattedMobileNumbers,
                            ref smsInfo, operatorSetting.SlsSetting);
                        break;
                    case SMSRoutes.Asanak:
                        resultModel.AsnakSendResult = SmsOperatorSend.AsanakGroupSend(formattedMobileNumbers,
                            ref smsInfo, operatorSetting.AsanakSetting, out isAllSent);
                        break;
                    case SMSRoutes.Candoo:
                    case SMSRoutes.Candoo_tabligat:
                    case SMSRoutes.Candoo_adi:
                    case SMSRoutes.Candoo_backup:
                    case SMSRoutes.Candoo_tabligat_backup:
                    case SMSRoutes.Candoo_adi_backup:
                        resultModel.CandooSendResult = SmsOperatorSend.CandooGroupSend(formattedMobileNumbers,
                            ref smsInfo, smsInOutBoxId, operatorSetting.CandooSetting);
                        break;
                    case SMSRoutes.Ariantell:
                    case SMSRoutes.ArianTellTabligati:
                        resultModel.ArianTellSendResults = SmsOperatorSend.ArianTellGroupSend(formattedMobileNumbers,
                            ref smsInfo, smsInOutBoxId, operatorSetting.arianTellSetting);
                        break;
                    case SMSRoutes.ArmaghanDad:
                        resultModel.ArmaghanSendResults = SmsOperatorSend.ArmaghanGroupSend(formattedMobileNumbers,
                           ref smsInfo, smsInOutBoxId);
                        break;
                    case SMSRoutes.PishgamanNovin:
                    case SMSRoutes.PishgamanTabligati:
                        resultModel.PMeliResultModel = SmsOperatorSend.PMeliGroupSend(formattedMobileNumbers,
                            ref smsInfo, smsInOutBoxId, operatorSetting.PMeliSetting);
                       
                        break;
                    case SMSRoutes.FanapNotification:
                        resultModel.FanapSendResults = SmsOperatorSend.FanapGroupSend(formattedMobileNumbers,
                           ref smsInfo, smsInOutBoxId);
                        break;

                    case SMSRoutes.MCISimCard:
                        // The SIM card route fills resultModel inside DoPrepareSimCardSend instead
                        // of returning a result here.
                        DoPrepareSimCardSend(formattedMobileNumbers, ref smsInfo,
                                smsInOutBoxId, user, numbersCount, simCardSmsProvider, operatorSetting, resultModel, smsGatewayDeviceNumber);
                        break;
                    case SMSRoutes.Rpg5000:
                        resultModel.Rpg5000SendSmsResponse = SmsOperatorSend.Rpg5000GroupSend(formattedMobileNumbers,
                            ref smsInfo, operatorSetting.Rpg5000Setting);
                        break;
                    case SMSRoutes.RptSpecialRahyab:
                        // The outbox context is copied onto smsInfo before the sending line is
                        // chosen.
                        smsInfo.SmsInOutBoxId = smsInOutBoxId;
                        smsInfo.SmsOutboxCreatorUserId = user.ID;
                        smsInfo.SmsOutboxNumbersCount = numbersCount;
                        smsInfo.SmsOutboxSimCardSmsProvider = simCardSmsProvider;
                        smsInfo.SmsOutboxSimCardSmsGatewayDeviceNumber = smsGatewayDeviceNumber;

                        var parentUserId = _userRepository.GetTopParent(smsInfo.SmsOutboxCreatorUserId);
                        // Reads the top parent account's news line with an empty default. A value
                        // starting with "1000" goes through one gateway using the parent's
                        // settings, one starting with "5000" goes through another, and any other
                        // value sends nothing.
                        var newsLineNumber = _settingRepository.GetValue(parentUserId, "NewsSend", "NewsLineNumber", "");
                        if (newsLineNumber.StartsWith("1000"))
                        {
                            QuickLog.Log("SimCard And News Send Service news through 1000 started" + DateTime.Now.ToPersianString("dddd d MMMM yy 'ساعت' HH:mm"),
                                newsLineNumber ?? "");
                            // The sender is replaced with the configured line, and the caller sees
                            // this through the ref parameter.
                            smsInfo.vNumber = newsLineNumber;
                            var rahyabSetting = _settingRepository.GetRahyabSetting(parentUserId, true);
                            resultModel.RahyabSendResult = SmsOperatorSend.RahyabGroupSend(formattedMobileNumbers, ref smsInfo, rahyabSetting);
                        }
                        else if (newsLineNumber.StartsWith("5000"))
                        {
                            smsInfo.vNumber = newsLineNumber;
                            resultModel.ArmaghanSendResults = SmsOperatorSend.ArmaghanGroupSend(formattedMobileNumbers,
                          ref smsInfo, smsInOutBoxId);
                        }
                        break;
                }

                // Only one route can set isAllSent; when it does, the error check and feedback
                // step are both skipped.
                if (!isAllSent)
                {
                    if (SmsOperatorSend.GroupSendHasError(resultModel))
                    {
                        QuickLog.Log("DoGroupSendSms GroupSendHasError retry:" + smsInfo.SendMethod.GetName(), $"خطای ارسال گروهی و افزودن به سعی مجدد {smsInOutBoxId}");

                        // That route's results are stored on the item before the retry or refund
                        // step.
                        if (smsInfo.SMSRoute == SMSRoutes.Rahyab)
                        {
                            RahyabUpdateResultsOnError(smsInOutBoxId, resultModel, ref smsInfo);
                        }

                        // Queued sends count a retry and are refunded only after the count exceeds
                        // maxRetryCount. With maxRetryCount 3, counts 1 to 3 leave the item for
                        // retry and 4 refunds it. A refund failure is only logged.
                        if (sendInvokedType == SMSSendInvokedType.Enqueue)
                        {
                            if (_smsInOutBoxRepository.UpdateRetry(smsInOutBoxId) > maxRetryCount)
                            {
                                try
                                {
                                    DoRefundNotSentSmsCost(user, smsInOutBoxId, ip, firstNumber, smsInfo.SendMethod);
                                    UpdateErrorGroupSend(smsInOutBoxId, "خطای مخابراتی");
                                }
                                catch (Exception ex)
                                {
                                    QuickLog.Log("DoGroupSendSms:Error in refund cost", ex.GetExceptionErrorMessage());
                                }
                            }
                        }
                        else
                        {
                            // Sends that were not queued are refunded and marked failed at once.
                            DoRefundNotSentSmsCost(user, smsInOutBoxId, ip, firstNumber, smsInfo.SendMethod);
                            UpdateErrorGroupSend(smsInOutBoxId, "خطای مخابراتی");
                        }
                    }
                    else
                    {
                        // With no group error, the gateway results are applied to the item's
                        // records.
                        DoApplyGroupSendSmsFeedbackResults(smsInOutBoxId, resultModel, ref smsInfo);
                    }
                }

                // Set whenever no exception escaped, including after an error was recorded and
                // refunded above.
                resultModel.Success = true;
            }
            catch (Exception ex)
            {
                QuickLog.Log("DoGroupSendSms error:2001", QuickLog.GetExceptionErrorMessage(ex));
                try
                {
                    // Wrapped so a failure while building this second entry cannot replace the
                    // handling of ex below.
                    QuickLog.Log("DoGroupSendSms 8899",
                        "Sender=" + smsInfo.vNumber + ", exception=" + QuickLog.GetExceptionErrorMessage(ex));
                }
                catch (Exception e)
                {
                    // ignored
                }

                // Credit shortfalls get the no-credit status and no refund, because the charge
                // step failed before credit was taken.
                if (ex is NoCreditException)
                {
                    UpdateNoCreditGroupSend(smsInOutBoxId, ex.Message);
                    resultModel.Success = false;
                }
                else if (ex is SendCostIsZeroException || ex is RouteNotExistException || ex is TariffNotDeterminedException)
                {
                    UpdateErrorGroupSend(smsInOutBoxId, ex.Message);
                    resultModel.Success = false;
                }
                else if (ex is XmsResponseException)
                {
                    // XmsResponseException only fails the result; the item is left untouched.
                    resultModel.Success = false;
                }
                else
                {
                    // For any other exception, queued sends mark the last batch in smsInfo.Ids as
                    // failed and count a retry. They are refunded, with an empty ip, only once the
                    // count exceeds maxRetryCount; sends that were not queued are refunded at
                    // once.
                    if (sendInvokedType == SMSSendInvokedType.Enqueue)
                    {
                        _smsInOutBoxDetailRepository.UpdateLastBatchOnSendError(smsInfo.SMSRoute, smsInfo.Ids);
                        if (_smsInOutBoxRepository.UpdateRetry(smsInOutBoxId) > maxRetryCount)
                        {
                            DoRefundNotSentSmsCost(user, smsInOutBoxId, string.Empty, firstNumber, smsInfo.SendMethod);
                            UpdateErrorGroupSend(smsInOutBoxId, "خطای مخابراتی");
                            resultModel.Success = false;
                            QuickLog.Log("خطای اجرای سرویس ارسال و برگشت هزینه",
                                $"خطای سامانه در اجرای سرویس ارسال از خط {smsInfo.vNumber} ارسال با کد پیگیری {smsInOutBoxId} : {DateTime.Now.ToPersianString("dddd d MMMM yy 'ساعت' HH:mm")}");
                        }
                    }
                    else
                    {
                        DoRefundNotSentSmsCost(user, smsInOutBoxId, string.Empty, firstNumber, smsInfo.SendMethod);
                        UpdateErrorGroupSend(smsInOutBoxId, "خطای مخابراتی");
                        resultModel.Success = false;
                    }
                }
            }

            // Success is false here unless the try block ran to its end.
            return resultModel;
        }
    }
}
