/*
 * Runs the charging stage of a queued group send and routes each route's delivery feedback to its
 * own result handler. ManageGroupSendSms and ManageGroupSendVoiceSms load the stored send box and
 * reject it on bulk-permission, age or route checks. They then price every detail row, charge the
 * user through DoDecSendSmsCost and record that the box was charged. DoDecSendSmsCost uses the
 * repository's "cost already decreased" check so that a box is never charged twice, and it splits
 * the charge between gift credit and normal credit. For reseller members it also credits the
 * reseller with the difference between the two tariffs. The refund helpers work the other way:
 * once a box or a many-to-many send has been charged, they return the cost of the rows that were
 * not sent.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading;
using System.Web.Configuration;
using Hira.Gsm.Api;
using SMSPanel.ArianTellWebService;
using SMSPanel.Common;
using SMSPanel.Common.Enums;
using SMSPanel.Common.Extensions;
using SMSPanel.Domain.Abstract;
using SMSPanel.Domain.Entities;
using SMSPanel.Domain.Enums;
using SMSPanel.Domain.Helpers;
using SMSPanel.Domain.Models;
using SMSPanel.Service.Abstract;
using SMSPanel.Service.Enums;
using SMSPanel.Service.Models;

namespace SMSPanel.Service.Concrete
{
    public partial class SmsInOutBoxService : ISmsInOutBoxService
    {
        #region Public

        /// <summary>
        /// Returns true only when the box is priced and charged, or was already charged; any
        /// rejection marks the box or logs it and returns false. smsInfo is passed by ref, so the
        /// normalised message text is written back to the caller. smsDecreaseCostIsDone is a
        /// by-value copy, so setting it here only affects the final check at the end of this
        /// method.
        /// </summary>
        public bool ManageGroupSendSms(SMSSendInvokedType sendInvokedType, User user, int smsInOutBoxId, SMSStatus smsStatus, int numbersCount,
       ref SmsInfo smsInfo, string ip, bool? smsDecreaseCostIsDone)
        {
            try
            {
                // The second argument to GetByID is passed through as true. The creator ID, the
                // action time and the postal-code bank contact below are all read from this
                // record.
                var smsInOutBox = _smsInOutBoxRepository.GetByID(smsInOutBoxId, true);

                var creatorUserId = smsInOutBox.Users_ID_Creator;
                // The count limit applies only to creators on the no-bulk list. For example, 40000
                // numbers still pass and 40001 are rejected; for users not on the list, any count
                // passes.
                if (Helper.UserIdsWithNoBulkSendPermission.Contains(creatorUserId) && numbersCount > 40000)
                {
                    UpdateErrorGroupSend(smsInOutBoxId, "این کاربر مجاز به ارسال انبوه نمی باشد");

                    QuickLog.Log("ManageGroupSendSms" + "  error UserIdsWithNoBulkSendPermission " + smsInfo.SendMethod.GetName(), "این کاربر مجاز به ارسال انبوه نمی باشد " + smsInOutBoxId, "");

                    return false;
                }

                // Boxes whose ActionDateTime is more than three days before now are refused. This
                // compares against local server time.
                if (smsInOutBox.ActionDateTime < DateTime.Now.AddDays(-3))
                {
                    UpdateErrorGroupSend(smsInOutBoxId, "ارسال های قدیمی تر از 3 روز قابل ارسال نمی باشند");
                    QuickLog.Log("ManageGroupSendSms" + " try to send old sms" + "- Error" + smsInfo.SendMethod.GetName(), "ارسال های قدیمی تر از 3 روز قابل ارسال نمی باشند " + smsInOutBoxId, "");
                    return false;
                }

                var huaweiProfile = string.Empty;

                // A missing route is recorded as an error on the box. The Sls route on the next
                // check is treated differently: it sets the status to InvalidRoute and writes no
                // log.
                if (smsInfo.SMSRoute == SMSRoutes.None)
                {
                    UpdateErrorGroupSend(smsInOutBoxId, "لطفا مسیر را مشخص کنید");
                    QuickLog.Log("ManageGroupSendSms" + " no route specified" + "- Error" + smsInfo.SendMethod.GetName(), "لطفا مسیر را مشخص کنید " + smsInOutBoxId, "");
                    return false;
                }

                if (smsInfo.SMSRoute == SMSRoutes.Sls)
                {
                    _smsInOutBoxRepository.UpdateStatus(smsInOutBoxId, SMSStatus.InvalidRoute, "روت ارسالی غیرفعال است");
                    return false;
                }

                // The message is normalised before pricing, because GetSendSmsCost receives this
                // text, and the normalised form is what the caller gets back through the ref
                // parameter.
                smsInfo.Message = smsInfo.Message.Trim()
                    .FixCrlf().ToArabic();

                // By default, charging only happens for non-Asanak routes that use one of the
                // listed send methods. For Pending or InvalidMessageText boxes this is overridden
                // to true below.
                var validateFinalResult = smsInfo.SMSRoute != SMSRoutes.Asanak &&
                                          (smsInfo.SendMethod == SMSSendMethod.Web ||
                                           smsInfo.SendMethod == SMSSendMethod.WebservicePlain ||
                                           smsInfo.SendMethod == SMSSendMethod.WebserviceSOAP ||
                                           smsInfo.SendMethod == SMSSendMethod.Excel ||
                                           smsInfo.SendMethod == SMSSendMethod.Voice ||
                                           smsInfo.SendMethod == SMSSendMethod.VoiceWebservicePlain ||
                                           smsInfo.SendMethod == SMSSendMethod.VoiceWebserviceSoap ||
                                           smsInfo.SendMethod == SMSSendMethod.Signal ||
                                           smsInfo.SendMethod == SMSSendMethod.SmartMessaging ||
                                           smsInfo.SendMethod == SMSSendMethod.SmartMessagingWebservice);

                var cost = 0m;
                // Pricing runs only for these two statuses. For any other status, the box keeps
                // its existing per-detail costs, and charging depends solely on the route and
                // method check above.
                if (smsStatus == SMSStatus.Pending || smsStatus == SMSStatus.InvalidMessageText)
                {
                    validateFinalResult = true;

                    SendSmsCostInfo sendSmsCostInfo;
                    // A positive PostalCodeBankContacts_ID whose contact is flagged special is
                    // priced with the special tariff (last argument true). A missing contact, or
                    // one that is not special, falls back to the normal tariff.
                    if (smsInOutBox.PostalCodeBankContacts_ID != null && smsInOutBox.PostalCodeBankContacts_ID > 0)
                    {
                        var bankContact =
                            _smsInOutBoxRepository.GetPostalCodeBankContact(
                                smsInOutBox.PostalCodeBankContacts_ID.Value);
                        sendSmsCostInfo = bankContact != null && bankContact.IsSpecialBankContact
                            ? GetSendSmsCost(user, smsInfo.vNumber, smsInfo.Message, true)
                            : GetSendSmsCost(user, smsInfo.vNumber, smsInfo.Message);
                    }
                    else
                    {
                        sendSmsCostInfo = GetSendSmsCost(user, smsInfo.vNumber, smsInfo.Message);
                    }
                    // A null tariff means the user has no price defined, so the box is marked
                    // InvalidRoute and nothing is charged.
                    if (sendSmsCostInfo == null)
                    {
                        _smsInOutBoxRepository.UpdateStatus(smsInOutBoxId, SMSStatus.InvalidRoute, "تعرفه برای کاربر تعریف نشده");
                        return false;
                    }
                    // Writes the per-operator prices into the box's detail rows. The later
                    // DetailsCostIsDoneRight and GetNotSentDetailsCost calls read these stored
                    // costs.
                    var result = _smsInOutBoxDetailRepository.DoUpdateSmsCost(smsInOutBoxId,
                                                                                     sendSmsCostInfo.HamrahAvalCost,
                                                                                     sendSmsCostInfo.IrancellCost,
                                                                                     sendSmsCostInfo.RightelCost);

                    if (result)
                    {
                        // Loads the user referenced by user.Users_ID. If that user is a reseller
                        // member and is not one of the two excluded IDs, the box is re-priced at
                        // that user's tariff. The total goes into cost, which DoDecSendSmsCost
                        // uses as the parent tariff price for the reseller benefit. Otherwise cost
                        // stays 0 and no benefit is applied.
                        var theUser = _userRepository.GetByID(user.Users_ID.Value);
                        if (theUser.UserType == UserType.ResellerMember && theUser.ID != 2201 && theUser.ID != 2191)
                        {
                            SendSmsCostInfo resellerCostInfo;
                            // This repeats the special-contact check, but calls
                            // GetPostalCodeBankContact again without a null test on the result.
                            if (smsInOutBox.PostalCodeBankContacts_ID != null && smsInOutBox.PostalCodeBankContacts_ID > 0 && _smsInOutBoxRepository.GetPostalCodeBankContact(smsInOutBox.PostalCodeBankContacts_ID.Value).IsSpecialBankContact)
                            {
                                resellerCostInfo = GetSendSmsCost(theUser, smsInfo.vNumber, smsInfo.Message, true);
                            }
                            else
                            {
                                resellerCostInfo = GetSendSmsCost(theUser, smsInfo.vNumber, smsInfo.Message);
                            }
                            // GetSmsTotalCost totals the box at the reseller prices without
                            // storing them, so the detail rows keep the user's own prices.
                            cost = _smsInOutBoxDetailRepository.GetSmsTotalCost(smsInOutBoxId,
                                                                                resellerCostInfo.HamrahAvalCost,
                                                                                resellerCostInfo.IrancellCost,
                                                                                resellerCostInfo.RightelCost);
                        }
                    }


                    // A failed detail-cost update stops the send before any credit is touched.
                    if (!result)
                    {
                        QuickLog.Log("ManageGroupSendSms" + ":Error(1001):" + smsInfo.SendMethod.GetName(), "خطا در محاسبه هزینه " + smsInOutBoxId, "");
                        return false;
                    }
                }

                // Charging order: the stored costs are verified, the user is charged, then the
                // repository is re-read to confirm the charge before the flag is set. Each failure
                // returns false, so the box is not sent.
                if (validateFinalResult)
                {
                    try
                    {
                        // Verifies the detail costs stored for the box before any money moves.
                        var result = _smsInOutBoxRepository.DetailsCostIsDoneRight(smsInOutBoxId);
                        if (!result)
                        {
                            QuickLog.Log("ManageGroupSendSms" + ":Error(1002):" + smsInfo.SendMethod.GetName(), "خطا در محاسبه هزینه " + smsInOutBoxId, "");
                            return false;
                        }

                        decimal availableCredit;

                        // The out value is not a balance. It is the rounded cost of the unsent
                        // details that DoDecSendSmsCost computed, or -1 when its retries ran out.
                        result = DoDecSendSmsCost(user, smsInOutBoxId, ip, huaweiProfile, smsInfo.SendMethod,
                                                               out availableCredit,cost);
                        if (!result)
                        {
                            // A zero value means there was nothing to charge, because
                            // DoDecSendSmsCost returns false when the cost is not positive. That
                            // case is only logged and the box is not marked. Any other value,
                            // including -1, marks the box as lacking credit.
                            if (availableCredit == decimal.Zero)
                            {
                                QuickLog.Log("ManageGroupSendSms" + ":Error(1003):" + smsInfo.SendMethod.GetName(), "خطا در محاسبه هزینه " + smsInOutBoxId, "");
                                return false;
                            }
                            UpdateErrorGroupSend(smsInOutBoxId, "اعتبار شما برای این ارسال کافی نمی باشد");

                            // Admins are notified only when the amount exceeds 1000. The -1 retry
                            // result never triggers a notification.
                            if (availableCredit > 1000)
                            {
                                SendSMSNotifyToAdmins(smsInOutBoxId +
                                                      Environment.NewLine +
                                                      "اعتبار شما برای این ارسال کافی نمی باش" +
                                                      Environment.NewLine +
                                                      availableCredit +
                                                      Environment.NewLine +
                                                      smsInfo.SendMethod.GetName());
                            }

                            return false;
                        }

                        // Re-reads the charged state from the repository to confirm that the
                        // charge was actually recorded before the box is flagged.
                        result = _smsInOutBoxRepository.DecreaseCostIsDone(smsInOutBoxId);
                        if (!result)
                        {
                            QuickLog.Log("ManageGroupSendSms" + ":Error(1004):" + smsInfo.SendMethod.GetName(), "خطا در اعمال هزینه ارسال " + smsInOutBoxId, "");

                            return false;
                        }



                        // The local flag is set here so that the check at the end of this method
                        // does not repeat the charged-state check.
                        if (_smsInOutBoxRepository.SetDecreaseCostIsDone(smsInOutBoxId))
                        {
                            smsDecreaseCostIsDone = true;
                        }
                    }
                    catch (Exception exc) when (!(exc is SendCostIsZeroException) && !(exc is NoCreditException))
                    {
                        // SendCostIsZeroException and NoCreditException skip this handler. They
                        // reach the outer catch, which only logs and returns false, so the box is
                        // not marked with the 1005 error.
                        UpdateErrorGroupSend(smsInOutBoxId, "خطا در اعمال هزینه ارسال: 1005");
                        QuickLog.Log("ManageGroupSendSms" + ":Error(1005):" + smsInfo.SendMethod.GetName(), CommonHelper.GetExceptionErrorMessage(exc), "");
                        return false;
                    }
                }

                // A caller passing false requires the box to already be charged; otherwise the
                // call fails with 1006. Passing null skips this check entirely. A value of true,
                // whether passed in or set above, also skips it.
                if (smsDecreaseCostIsDone != null && !smsDecreaseCostIsDone.Value)
                {
                    var result = _smsInOutBoxRepository.DecreaseCostIsDone(smsInOutBoxId);
                    if (!result)
                    {
                        QuickLog.Log("ManageGroupSendSms" + ":Error(1006):" + smsInfo.SendMethod.GetName(), "خطا در اعمال هزینه ارسال " + smsInOutBoxId, "");
                        return false;
                    }

                    _smsInOutBoxRepository.SetDecreaseCostIsDone(smsInOutBoxId);
                }

                return true;
            }
            catch (Exception exc)
            {
                // Any other exception, including one thrown while loading the box, is logged with
                // the box ID and reported as false. Nothing is written to the box.
                QuickLog.Log("ManageGroupSendSms" + "-Error", string.Format("ErrMsg : {0} , stk: {1} , {2}", exc.Message, exc.StackTrace, smsInOutBoxId), "");

                return false;
            }
        }

        /// <summary>
        /// Follows the same charging order as ManageGroupSendSms for a voice send, but there is no
        /// route, message or reseller-price step. The send method used in the logs comes from the
        /// stored box rather than from a SmsInfo.
        /// </summary>
        public bool ManageGroupSendVoiceSms(User user, int voiceInOutBoxId, int numbersCount, 
      string voiceId, string ip, bool? smsDecreaseCostIsDone)
        {
            try
            {
                // The box is loaded by voiceInOutBoxId, so voice sends are stored in the same box
                // table as text sends.
                var smsInOutBox = _smsInOutBoxRepository.GetByID(voiceInOutBoxId, true);

                var creatorUserId = smsInOutBox.Users_ID_Creator;
                if (Helper.UserIdsWithNoBulkSendPermission.Contains(creatorUserId) && numbersCount > 40000)
                {
                    UpdateErrorGroupSend(voiceInOutBoxId, "این کاربر مجاز به ارسال پیام صوتی انبوه نمی باشد");

                    QuickLog.Log("ManageGroupSendVoiceSms" + "  error UserIdsWithNoBulkSendPermission " + smsInOutBox.SendMethod.GetName(), "این کاربر مجاز به ارسال انبوه نمی باشد " + voiceInOutBoxId, "");

                    return false;
                }

                if (smsInOutBox.ActionDateTime < DateTime.Now.AddDays(-3))
                {
                    UpdateErrorGroupSend(voiceInOutBoxId, "ارسال های قدیمی تر از 3 روز قابل ارسال نمی باشند");
                    QuickLog.Log("ManageGroupSendVoiceSms" + " try to send old sms" + "- Error" + smsInOutBox.SendMethod.GetName(), "ارسال های قدیمی تر از 3 روز قابل ارسال نمی باشند " + voiceInOutBoxId, "");
                    return false;
                }

                var huaweiProfile = string.Empty;

                var validateFinalResult = false;

                // Charging happens only when the stored status is Pending and a voice ID is given.
                // In every other case, only the final check on smsDecreaseCostIsDone runs.
                if (smsInOutBox.Status == SMSStatus.Pending && !string.IsNullOrEmpty(voiceId))
                {
                    validateFinalResult = true;
                    var smsTotalCharge = 0;
                    // A null result covers a voice that is still pending or cannot be found for
                    // this ID. The method logs and returns without changing the box.
                    var sendSmsCostInfo = GetVoiceSmsCostPerNumber(user, voiceId, out smsTotalCharge);
                    if (sendSmsCostInfo == null)
                    {
                        QuickLog.Log("ManageGroupSendVoiceSms" + ":Error(1001):" + smsInOutBox.SendMethod.GetName(), "Pending Voice Or Not Found In Zarincall Service For " + voiceInOutBoxId, "");

                        return false;
                    }

                    // The per-number voice price is written into every detail row through the same
                    // method used for text sends.
                    var result = _smsInOutBoxDetailRepository.DoUpdateSmsCost(voiceInOutBoxId,
                                                                                     sendSmsCostInfo.HamrahAvalCost,
                                                                                     sendSmsCostInfo.IrancellCost,
                                                                                     sendSmsCostInfo.RightelCost);

                    if (!result)
                    {
                        QuickLog.Log("ManageGroupSendVoiceSms" + ":Error(1001):" + smsInOutBox.SendMethod.GetName(), "خطا در محاسبه هزینه " + voiceInOutBoxId, "");

                        return false;
                    }
                }

                if (validateFinalResult)
                {
                    try
                    {
                        var result = _smsInOutBoxRepository.DetailsCostIsDoneRight(voiceInOutBoxId);
                        if (!result)
                        {
                            QuickLog.Log("ManageGroupSendVoiceSms" + ":Error(1002):" + smsInOutBox.SendMethod.GetName(), "خطا در محاسبه هزینه " + voiceInOutBoxId, "");

                            return false;
                        }

                        decimal availableCredit;

                        // No parent tariff price is passed here, so DoDecSendSmsCost never applies
                        // a reseller benefit for voice sends.
                        result = DoDecSendSmsCost(user, voiceInOutBoxId, ip, huaweiProfile, smsInOutBox.SendMethod,
                                                               out availableCredit);
                        if (!result)
                        {
                            if (availableCredit == decimal.Zero)
                            {
                                QuickLog.Log("ManageGroupSendVoiceSms" + ":Error(1003):" + smsInOutBox.SendMethod.GetName(), "خطا در محاسبه هزینه " + voiceInOutBoxId, "");

                                return false;
                            }
                            UpdateErrorGroupSend(voiceInOutBoxId, "اعتبار شما برای این ارسال کافی نمی باشد");

                            if (availableCredit > 1000)
                            {
                                SendSMSNotifyToAdmins(voiceInOutBoxId +
                                                      Environment.NewLine +
                                                      "اعتبار شما برای این ارسال کافی نمی باش" +
                                                      Environment.NewLine +
                                                      availableCredit +
                                                      Environment.NewLine +
                                                      smsInOutBox.SendMethod.GetName());
                            }

                            return false;
                        }

                        result = _smsInOutBoxRepository.DecreaseCostIsDone(voiceInOutBoxId);
                        if (!result)
                        {
                            QuickLog.Log("ManageGroupSendVoiceSms" + ":Error(1004):" + smsInOutBox.SendMethod.GetName(), "خطا در اعمال هزینه ارسال " + voiceInOutBoxId, "");

                            return false;
                        }



                        if (_smsInOutBoxRepository.SetDecreaseCostIsDone(voiceInOutBoxId))
                        {
                            smsDecreaseCostIsDone = true;
                        }
                    }
                    catch (Exception exc) when (!(exc is SendCostIsZeroException) && !(exc is NoCreditException))
                    {
                        UpdateErrorGroupSend(voiceInOutBoxId, "خطا در اعمال هزینه ارسال: 1005");
                        QuickLog.Log("ManageGroupSendVoiceSms" + ":Error(1005):" + smsInOutBox.SendMethod.GetName(), CommonHelper.GetExceptionErrorMessage(exc), "");

                        return false;
                    }
                }

                // This is the same rule as for text sends: false demands a recorded charge, and
                // null skips the check.
                if (smsDecreaseCostIsDone != null && !smsDecreaseCostIsDone.Value)
                {
                    var result = _smsInOutBoxRepository.DecreaseCostIsDone(voiceInOutBoxId);
                    if (!result)
                    {
                        QuickLog.Log("ManageGroupSendVoiceSms" + ":Error(1006):" + smsInOutBox.SendMethod.GetName(), "خطا در اعمال هزینه ارسال " + voiceInOutBoxId, "");
                        return false;
                    }

                    _smsInOutBoxRepository.SetDecreaseCostIsDone(voiceInOutBoxId);
                }

                return true;
            }
            catch (Exception exc)
            {
                // Any exception from the steps above is logged with the box ID and returns false,
                // without marking the box.
                QuickLog.Log("ManageGroupSendVoiceSms" + "-Error", string.Format("ErrMsg : {0} , stk: {1} , {2}", exc.Message, exc.StackTrace, voiceInOutBoxId), "");

                return false;
            }
        }



        #endregion Public

        #region Private

        #region Decrease user credit

        private void DoRefundNotSentSmsCost(User user, int smsInOutBoxId, string ip, string destMobile, SMSSendMethod sendMethod)
        {
            // Gives back the cost of the details that were not sent, once the box was charged.
            if (!_smsInOutBoxRepository.DecreaseCostIsDone(smsInOutBoxId))
                return;

            // The refund amount is rounded to four decimals, the same precision DoDecSendSmsCost
            // uses when charging.
            var cost = Math.Round(_smsInOutBoxRepository.GetNotSentDetailsCost(smsInOutBoxId), 4);
            if (cost <= 0)
                return;

            // The count is used only in the transaction description.
            var count = _smsInOutBoxRepository.GetNotSentDetailsCount(smsInOutBoxId);
            var description = string.Format("برگشت هزینه ارسال پیامک {0} به {1} شماره ارسال نشده از پیام ارسالی با کد پیگیری {2}",
                sendMethod.GetDescription(), count, smsInOutBoxId);
            _transactionRepository.DoRefundSmsCost(user, smsInOutBoxId, TransactionType.RefundFailedSms, cost, description, ip);
        }

        /// <summary>
        /// Supports only the CorrespondingSend and IntelligentSend entity types. Any other type
        /// returns without a refund.
        /// </summary>
        private void DoRefundNotSentManyToManySmsCost(int userId, EntityType entityType, int entityId, string ip, string destMobile)
        {
            // Same as DoRefundNotSentSmsCost for a corresponding or intelligent send.
            decimal cost;
            int count;
            // Each branch returns early unless its own repository records that the entity was
            // charged, so an entity that was never charged is never refunded.
            if (entityType == EntityType.CorrespondingSend)
            {
                if (!_correspondingSendRepository.DecreaseCostIsDone(entityId))
                    return;
                cost = _correspondingSendRepository.GetNotSentDetailsCost(entityId);
                count = _correspondingSendRepository.GetNotSentDetailsCount(entityId);
            }
            else if (entityType == EntityType.IntelligentSend)
            {
                if (!_intelligentSendRepository.DecreaseCostIsDone(entityId))
                    return;
                cost = _intelligentSendRepository.GetNotSentDetailsCost(entityId);
                count = _intelligentSendRepository.GetNotSentDetailsCount(entityId);
            }
            else
            {
                return;
            }

            // Rounding happens after the branch, so both entity types are refunded at four-decimal
            // precision, and a zero or negative amount is skipped.
            cost = Math.Round(cost, 4);
            if (cost <= 0)
                return;

            var description = string.Format("برگشت هزینه {0} به {1} شماره ارسال نشده از پیام ارسالی با کد پیگیری {2}",
                entityType.GetDescription(), count, entityId);
            _transactionRepository.DoRefundManyToManySmsCost(userId, entityType, entityId, TransactionType.RefundFailedSms, cost, description, ip);
        }

        /// <summary>
        /// Returns true when the box was already charged, or when the gift-credit or normal-credit
        /// charge succeeds. It returns false when the unsent cost is zero or negative, or when a
        /// charge fails. The out cost is the rounded unsent cost, or -1 when retries are exhausted.
        /// </summary>
        private bool DoDecSendSmsCost(User user, int smsInOutBoxId, string ip, string destMobile, SMSSendMethod sendMethod,
            out decimal cost, decimal smsCostOnParentTariffPrice = default(decimal), bool webServiceSend = false)
        {
            var res = false;
            // The retry counter is an instance field that is incremented on every call, including
            // recursive retries, and is never reset in this method. Retries therefore draw on an
            // allowance shared by all calls on this instance.
            _DoDecSendSmsCostRetryCount++;

            try
            {
                var smsInOutBox = _smsInOutBoxRepository.GetByID(smsInOutBoxId, true);


                // The cost is computed before the charged-state check, so even the early "already
                // charged" return reports the current unsent cost through the out parameter.
                cost = _smsInOutBoxRepository.GetNotSentDetailsCost(smsInOutBoxId);
                cost = Math.Round(cost, 4);

                // This makes a repeated call harmless, because a box the repository already
                // records as charged is not charged again.
                if (_smsInOutBoxRepository.DecreaseCostIsDone(smsInOutBoxId))
                {
                    res = true;
                    return res;
                }


                // With a cost of zero or less, the result stays false and no transaction is
                // written. Callers rely on this combination (false with cost 0) to tell "nothing
                // to charge" apart from "not enough credit".
                if (cost > 0)
                {
                    var gateway = sendMethod.GetDescription();
                    var count = _smsInOutBoxRepository.GetNotSentDetailsCount(smsInOutBoxId);

                    var description = string.Format("ارسال پیامک {0} به {1} شماره از پیام ارسالی با کد پیگیری {2}", gateway,
                                                    count, smsInOutBoxId);

                    var costForCharge = cost;



                    // Gift credit is tried only when the box's UseGiftCredit flag is true. A null
                    // flag counts as false.
                    if (smsInOutBox.UseGiftCredit.GetValueOrDefault())
                    {
                        try
                        {
                            var smsRoute = CommonHelper.GetSmsRoute(smsInOutBox.From).GetValue();

                            // The gift-credit call is given the full cost and reports the
                            // remainder still owed in costForCharge. For example, with a cost of
                            // 100 and 60 covered by gift credit, 40 is left for the normal charge.
                            res = _transactionRepository.DoDecSendSmsCostFromGiftCredit(user, smsInOutBoxId, smsRoute, cost, description,
                                ip, out costForCharge);

                            // If gift credit could not be applied, the full cost is charged to
                            // normal credit instead.
                            if (!res)
                            {
                                costForCharge = cost;
                            }
                        }
                        catch (Exception exp)
                        {
                            QuickLog.Log("smsinoutBox.UseGiftCredit_Error", "EMessage : " + exp.Message + " and InnrMessage : " + exp.InnerException?.Message, "");

                        }
                    }

                    // When gift credit covered everything, costForCharge is 0 and res keeps the
                    // gift-credit result, so the box counts as charged without a normal
                    // transaction.
                    if (costForCharge > 0)
                    {
                        res = _transactionRepository.DoDecSendSmsCost(user, smsInOutBoxId, costForCharge, description,
                                                          ip);
                        // The reseller benefit is computed only after a successful normal charge,
                        // and only when a parent tariff price was supplied.
                        if (res && smsCostOnParentTariffPrice > 0)
                        {
                            var smsCostForResellerBenefit = 0m;
                            // When gift credit paid part of the cost, the parent price is scaled
                            // by the share that was actually charged.
                            if (!costForCharge.Equals(cost))
                            {
                                // For example, a cost of 100, a costForCharge of 40 and a parent
                                // price of 80 give a ratio of 0.4, so the parent price becomes 32
                                // and the benefit is 40 − 32 = 8.
                                var sendCostRatio = Math.Round(costForCharge / cost, 4);
                                smsCostOnParentTariffPrice = smsCostOnParentTariffPrice * sendCostRatio;
                                smsCostForResellerBenefit = costForCharge - smsCostOnParentTariffPrice;
                            }
                            else
                            {
                                smsCostForResellerBenefit = costForCharge - smsCostOnParentTariffPrice;
                            }





                            // A benefit below 1 is not credited. The parent price can only reach
                            // zero here through the ratio scaling.
                            if (smsCostOnParentTariffPrice != decimal.Zero && smsCostForResellerBenefit >= 1)
                            {
                                try
                                {
                                    // The benefit goes to the user referenced by user.Users_ID,
                                    // and only if that user is a reseller member and not the
                                    // excluded ID.
                                    var theUser = _userRepository.GetByID(user.Users_ID.Value);

                                    if (theUser.UserType == UserType.ResellerMember && theUser.ID != 2201)
                                    {
                                        var displayName = user.aspnet_User?.UserName;

                                        string senderType = string.Empty;
                                        if (webServiceSend)
                                            senderType = "وب سرویس";


                                        var description1 = $" شارژ نماینده به تعداد  {smsCostForResellerBenefit} پیامک طی سود ارسال پیامک {senderType} کاربر با نام کاربری :   {displayName}";
                                        // Skipping a box that already has a reseller benefit
                                        // recorded prevents the reseller from being credited twice
                                        // for the same box.
                                        if (!_transactionRepository.ExistSmsInOutBoxToApplyResellerBenefit(smsInOutBoxId))
                                        {
                                            // Web-service sends and other sends post the benefit
                                            // through different transaction methods. Both use the
                                            // Increased transaction type and the same amount.
                                            if (webServiceSend)
                                            {
                                                _transactionRepository.ApplyWebServiceSendBenefitToReseller(theUser.ID,
                                                   user.ID, smsInOutBoxId, TransactionType.Increased, description1,
                                                    smsCostForResellerBenefit, ip);
                                            }
                                            else
                                            {
                                                _transactionRepository.ApplyResellerChargeOnDifferenceBetweenResellerAndUserTariff
                                                  (theUser.ID,
                                                  user.ID, smsInOutBoxId, TransactionType.Increased, description1,
                                                   smsCostForResellerBenefit, ip);
                                            }


                                        }




                                    }

                                }
                                catch (Exception exp)
                                {
                                    QuickLog.Log("Add Charge To Reseller From User Send SMS _Error", "EMessage : " + exp.Message + " and InnrMessage : " + exp.InnerException?.Message, "");

                                }

                            }


                        }
                    }
                }
                else
                {
                    res = false;
                }
            }
            catch (Exception exc)
            {
                // After a failure, the method waits one second and calls itself again while the
                // shared counter is below the maximum. The retry passes only the first five
                // arguments, so the parent tariff price and the web-service flag take their
                // default values on that attempt.
                if (_DoDecSendSmsCostRetryCount < _DoDecSendSmsCostMaxRetry)
                {
                    Thread.Sleep(1000);
                    res = DoDecSendSmsCost(user, smsInOutBoxId, ip, destMobile, sendMethod, out cost);
                }
                else
                {
                    // -1 marks "retries exhausted" for callers. It is not equal to zero, so
                    // ManageGroupSendSms marks the box as lacking credit, and it is below 1000, so
                    // no admin notification is sent.
                    cost = -1;
                    res = false;
                }
            }

            return res;
        }

        #endregion  Decrease user credit

        #region  Update results

        /// <summary>
        /// Routes the group-send feedback to the handler for smsInfo.SMSRoute. Routes that are not
        /// listed, including None, fall through to default and apply nothing.
        /// </summary>
        private void DoApplyGroupSendSmsFeedbackResults(
            int smsInOutBoxId, GroupSendResultModel sendResult, ref SmsInfo smsInfo)
        {
            switch (smsInfo.SMSRoute)
            {
                case SMSRoutes.Rahyab:

                    RahyabUpdateResults(smsInOutBoxId, sendResult, ref smsInfo);

                    break;

                case SMSRoutes.Candoo:
                case SMSRoutes.Candoo2:
                case SMSRoutes.Candoo3:
                case SMSRoutes.Candoo4:
                case SMSRoutes.Candoo5:
                case SMSRoutes.Candoo6:
                    CandooUpdateResults(smsInOutBoxId, sendResult, ref smsInfo);

                    break;
                case SMSRoutes.Magfa:
                    MagfaUpdateResults(smsInOutBoxId, sendResult, ref smsInfo);

                    break;

                case SMSRoutes.Sls:
                case SMSRoutes.Sls2:

                    SlsUpdateResults(smsInOutBoxId, sendResult, ref smsInfo);

                    break;
                case SMSRoutes.Asanak:

                    AsanakUpdateResults(smsInOutBoxId, sendResult, ref smsInfo);

                    break;

                // For SimCard sends whose sender number starts with "1000", the Rahyab handler
                // runs first, and its integer result is passed into SimCardUpdateResults.
                // Otherwise 0 is passed.
                case SMSRoutes.SimCard:

                    var kavenegarCallResult = 0;
                    if (smsInfo.vNumber.StartsWith("1000"))
                    {
                        kavenegarCallResult = RahyabUpdateResults(smsInOutBoxId, sendResult, ref smsInfo);
                    }

                    SimCardUpdateResults(smsInOutBoxId, sendResult, ref smsInfo, kavenegarCallResult);


                    break;
                case SMSRoutes.Rpg5000:

                    Rpg5000UpdateResults(smsInOutBoxId, sendResult, ref smsInfo);
                    break;

                // HodHod picks a handler by sender-number prefix: "1000" goes to Rahyab, "5000"
                // goes to Armaghan, and any other prefix goes to the SimCard handler.
                case SMSRoutes.HodHod:

                    if (smsInfo.vNumber.StartsWith("1000"))
                    {
                        RahyabUpdateResults(smsInOutBoxId, sendResult, ref smsInfo);
                    }
                    else if (smsInfo.vNumber.StartsWith("5000"))
                    {
                        ArmaghanUpdateResults(smsInOutBoxId, sendResult, ref smsInfo);
                    }
                    else
                    {
                        SimCardUpdateResults(smsInOutBoxId, sendResult, ref smsInfo);

                    }



                    break;
                case SMSRoutes.LtsA1:
                case SMSRoutes.LtsA2:
                case SMSRoutes.LtsB1:
                case SMSRoutes.LtsB2:

                    ArianTellUpdateResults(smsInOutBoxId, sendResult, ref smsInfo);



                    break;
                case SMSRoutes.PmeliA:
                case SMSRoutes.PmeliB:

                    PmeliUpdateResults(smsInOutBoxId, sendResult, ref smsInfo);

                    break;
                // FanapG1 always passes 0 as the autoComplete argument.
                case SMSRoutes.FanapG1:
                    var autoComplete = 0;
                    FanapUpdateResults(smsInOutBoxId, sendResult, ref smsInfo, autoComplete);


                    break;
                case SMSRoutes.KavenegarCall:


                    ArmaghanUpdateResults(smsInOutBoxId, sendResult, ref smsInfo);

                    break;



                // Unlisted routes leave smsInfo and the box unchanged.
                default:
                    break;
            }
        }

        #endregion Update results

        #endregion Private
    }
}
