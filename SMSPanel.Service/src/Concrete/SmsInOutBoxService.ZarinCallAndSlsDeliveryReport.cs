/*
 * Builds delivery reports for sent messages on three paths, each checking first whether a report
 * is allowed yet and then asking the provider for per-recipient results. The ZarinCall path totals
 * success and failure counts per voice reference id. The single-outbox SLS path matches provider
 * statuses to outbox details by mobile number and saves them in one batch update. The many-to-many
 * SLS path does the same page by page for intelligent or corresponding sends, then runs the refund
 * step. Each path clears the entity's delivery-report request flag once it finishes, and the SLS
 * paths also do so on some failure branches.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using SLS.SmartSms.Samples.Logic;
using SMSPanel.ArianTellWebService;
using SMSPanel.ArmaghanWebService;
using SMSPanel.Common;
using SMSPanel.Common.Enums;
using SMSPanel.Common.Extensions;
using SMSPanel.Domain.Abstract;
using SMSPanel.Domain.Concrete;
using SMSPanel.Domain.Enums;
using SMSPanel.Domain.Helpers;
using SMSPanel.Domain.Models;
using SMSPanel.RPGWebService;
using SMSPanel.Service.Abstract;
using SMSPanel.ZarinCallWebService;
using MessageStatus = SLS.SmartSms.Samples.Logic.MessageStatus;
using SmsInfo = SMSPanel.Domain.Models.SmsInfo;

namespace SMSPanel.Service.Concrete
{
    public partial class SmsInOutBoxService : ISmsInOutBoxService
    {
        #region SmsOutbox

        /// <summary>
        /// Returns false with a message when the report is too old or too early; otherwise returns
        /// true even when an exception was logged, so callers only get the counts that were added
        /// before any failure.
        /// </summary>
        public bool ZarinCallPrepareDeliveryReport(SMSInOutBox smsInOutBox, out int recSuccess, out int recFailed,
            out string errorMessage)
        {
            errorMessage = string.Empty;
            recSuccess = 0;
            recFailed = 0;
            var rcFaild = 0;
            // The cutoff is midnight six days ago: if now is day 10 at 15:00, a send on day 3 at
            // 23:59 is rejected but one on day 4 at 00:00 is not. A null ActionDateTime makes the
            // lifted comparison false, so the send is not rejected here.
            if (smsInOutBox.ActionDateTime < DateTime.Now.AddDays(-6).Date)
            {
                errorMessage = "به علت اینکه مهلت یک هفته ای گرفتن گزارش پایان یافته است، امکان گرفتن گزارش تحویل  وجود ندارد";
                return false;
            }

            // A null ActionDateTime becomes DateTime.MinValue here, which gives a very large
            // minute count, so the wait check below never blocks it.
            var countMinutes = (DateTime.Now - smsInOutBox.ActionDateTime.GetValueOrDefault()).TotalMinutes;
            // Only sends of 1 to 10000 recipients must wait 120 minutes: a 500-recipient send made
            // 90 minutes ago is rejected, while a 20000-recipient send is not held by this check.
            if (smsInOutBox.Count >= 1 && smsInOutBox.Count <= 10000 && countMinutes < 120)
            {
                errorMessage = "برای گرفتن گزارش تحویل یک ساعت بعد از ارسال اقدام نمایید";
                return false;
            }


            try
            {
                // Each entry pairs a provider reference id with its recipient count, and one
                // provider lookup is made per entry.
                var voiceRefIdList = _smsInOutBoxDetailRepository.GetVoiceRefIdList(smsInOutBox.ID).ToList();

                foreach (var item in voiceRefIdList)
                {
                    var zarinCallService = new ZarinCallSendManager();
                    // Task.Run(...).Result blocks until the call finishes; any failure arrives
                    // wrapped in an AggregateException and is handled by the catch below.
                    var responseModel = Task.Run(() => zarinCallService.GetMessage(item.RefId)).Result;
                    // With no data, the whole recipient count of the entry goes to the local
                    // failure tally, and the out counters are left unchanged for it.
                    if (responseModel.Data == null)
                        rcFaild += item.RecCount;
                    else
                    {
                        // A canceled send adds its recipient count to the local tally, but the
                        // provider's success and failure counts are still added to the out values.
                        if (responseModel.Data.SendStatus == (int)SendStatus.Canceled)
                            rcFaild += responseModel.Data.RecCount;
                        recSuccess += responseModel.Data.RecSuccess;
                        recFailed += responseModel.Data.RecFailed;
                    }
                }

                // The request flag is cleared only after every reference id has been queried; an
                // exception skips this line, so the flag stays set.
                _smsInOutBoxRepository.SetDeliveryReportRequest(smsInOutBox.ID, false);
            }
            catch (Exception ex)
            {
                QuickLog.Log(
                    $"خطا در گزارش تحویل {smsInOutBox.ID} ارسال با کد پیگیری  در تاریخ {DateTime.Now.ToPersianString("dddd d MMMM yy 'ساعت' HH:mm")}",
                    ex.GetExceptionErrorMessage());
            }

            return true;
        }

        /// <summary>
        /// Callers pass the outbox's detail rows; the sequence is enumerated several times below,
        /// so a deferred query would run once for each enumeration. is48Delivery is only passed
        /// through to the batch update.
        /// </summary>
        public bool SlsPrepareDeliveryReport_New(IEnumerable<SMSInOutBoxDetailDeliveryModel> smsInOutBoxDetails, SMSInOutBox smsInOutBox, out string errorMessage, bool is48Delivery = false)
        {
            errorMessage = string.Empty;
            var now = DateTime.Now.AddDays(-6).Date;
            // SLS credentials belong to the top-level parent account, so the creator is resolved
            // up the user tree first.
            var topParentId = _userRepository.GetTopParent(smsInOutBox.Users_ID_Creator);

            int ownerOfSettingsUserId;
            // Only the two known super parents own SLS settings; any other root ends the call with
            // a support error and false.
            switch (topParentId)
            {
                case (int)Enums.SuperParentId.SMSPanelAdmin:
                    ownerOfSettingsUserId = (int)Enums.SuperParentId.SMSPanelAdmin;
                    break;
                case (int)Enums.SuperParentId.Moshaveran:
                    ownerOfSettingsUserId = (int)Enums.SuperParentId.Moshaveran;
                    break;
                default:
                    errorMessage = "بروز مشکل در گرفتن گزارش تحویل لطفا با پشتیانی تماس بگیرید";
                    return false;
            }

            try
            {
                // The later provider calls in this method use the user id and password loaded
                // here.
                var slsSetting = _settingRepository.GetSlsSetting(ownerOfSettingsUserId, true);
                var userId = slsSetting.UserId;
                var password = slsSetting.Password;

                // Single-recipient sends skip this gate. For bulk sends, the provider status of
                // the last batch reference decides whether a report can be taken yet.
                if (smsInOutBox.Count > 1)
                {
                    var allowGetReport = false;

                    var refId = _smsInOutBoxDetailRepository.GetLastBatchRefId(smsInOutBox.ID);
                    // An empty reference id leaves allowGetReport false, so a bulk send with no
                    // stored batch reference is always rejected here.
                    if (!string.IsNullOrEmpty(refId))
                    {
                        var messageStatus512 = SmsWebService.GetMessagesStatus(userId, password, new[] { refId.ToLong() }).FirstOrDefault();

                        if (messageStatus512 != null)
                        {
                            // A final status (success, receiver or provider error, or an operator
                            // rules violation) allows the report. So does an age of at least 24
                            // hours, but only when the provider returned a status at all.
                            if (
                                messageStatus512.Status == SlsSmsDelivery.Success.GetValue() ||
                                messageStatus512.Status == SlsSmsDelivery.ToReceiverProviderErr.GetValue() ||
                                messageStatus512.Status == SlsSmsDelivery.ToReceiverError.GetValue() ||
                                messageStatus512.Status == SlsSmsDelivery.BatchDeliveryOperatorRulesViolatedError.GetValue()
                                || (DateTime.Now - smsInOutBox.ActionDateTime.GetValueOrDefault()).TotalHours >= 24
                            )
                            {
                                allowGetReport = true;
                            }
                        }
                    }

                    if (!allowGetReport)
                    {
                        errorMessage = "به علت اینکه پیام در صف ارسال مخابرات می باشد، امکان گرفتن گزارش تحویل وجود ندارد";
                        return false;
                    }
                }

                // The first detail's RefId is used as the batch id for the whole outbox; when the
                // sequence is empty it is null, but the Any check below stops that case.
                var slsSmsIds = smsInOutBoxDetails
                    .Select(s => s.RefId).FirstOrDefault();

                if (smsInOutBoxDetails.Any())
                {
                    string mobile = string.Empty;
                    var smsOutboxDetail = smsInOutBoxDetails
                        .FirstOrDefault();
                    // A mobile number is only given to the provider when there is exactly one
                    // detail. Its leading zero is dropped, so 09121234567 becomes 9121234567,
                    // which matches how provider numbers are compared below.
                    if (smsOutboxDetail != null && smsInOutBoxDetails.Count() == 1)
                    {
                        mobile = smsOutboxDetail.Number.StartsWith("0")
                            ? smsOutboxDetail.Number.Substring(1)
                            : smsOutboxDetail.Number;
                    }
                    var smsInfo = new SmsInfo()
                    {
                        vBatchId = slsSmsIds,
                        SMSRoute = SMSRoutes.SmsSLS,
                        IsBulk = smsInOutBoxDetails.Count() > 1,
                        MobileNumbers = mobile,
                        SmsOutboxNumbersCount = smsInOutBoxDetails.Count()
                    };
                    if (QuickLog.VerboseLog)
                    {
                        QuickLog.Log("befor bulkDetailPageType", smsInOutBox.ID.ToString());
                    }
                    // The page type follows the outbox Count rather than the number of detail rows
                    // passed in.
                    var bulkDetailPageType =
                        (smsInOutBox.Count > 1 ? BulkDetailPageType.BulkSms : BulkDetailPageType.Sms);

                    var result = Helper.GetSlsSmsStatus(smsInfo, userId, password, bulkDetailPageType);
                    if (QuickLog.VerboseLog)
                    {
                        QuickLog.Log("after bulkDetailPageType", smsInOutBox.ID.ToString());
                    }
                    // An empty provider result leads to no update, and the method still returns
                    // true.
                    if (result.Count > 0)
                    {
                        if (QuickLog.VerboseLog)
                        {
                            QuickLog.Log("begin if  result.Count > 0", smsInOutBox.ID.ToString());
                        }
                        var smsList = new List<BatchDeliveryModel>();
                        foreach (var item in smsInOutBoxDetails)
                        {
                            // Numbers are compared without their leading zero, the same way the
                            // single mobile was normalized above.
                            var searchNumber = (item.Number.StartsWith("0") ? item.Number.Substring(1) : item.Number);
                            // Each status entry is cast to ClsStatus.STC_SMSStatus to read
                            // ReceiveNumber. Details with no matching number are left out of the
                            // list, so their stored delivery state is not changed.
                            var singleResult = result.ToArray().FirstOrDefault(x => (((ClsStatus.STC_SMSStatus)x).ReceiveNumber == searchNumber)) as ClsStatus.STC_SMSStatus;
                            if (singleResult != null)
                            {
                                var deliveryStatus = singleResult.DeliveryStatus.ToInt();
                                smsList.Add(new BatchDeliveryModel()
                                {
                                    Id = item.ID,
                                    DeliveryStatus = deliveryStatus,
                                });
                            }
                        }
                        if (QuickLog.VerboseLog)
                        {
                            QuickLog.Log("befor UpdateBatchDelivery", smsInOutBox.ID.ToString());
                        }
                        // All matched statuses for the outbox are written in one batch call after
                        // the loop.
                        _smsInOutBoxDetailRepository.UpdateBatchDeliveryNew(smsList, is48Delivery);
                        if (QuickLog.VerboseLog)
                        {
                            QuickLog.Log("after UpdateBatchDelivery", smsInOutBox.ID.ToString());
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                if (QuickLog.VerboseLog)
                {
                    QuickLog.Log("SlsPrepareDeliveryReport48New error", ex.GetExceptionErrorMessage());
                }
                // When the report is already marked done, a failure still moves on to refunds and
                // clears the request flag. Otherwise the flag is left as it is.
                if (_smsInOutBoxRepository.DeliveryReportIsDone(smsInOutBox.ID))
                {
                    // SetRefundProcess must return true before a refund runs. Any positive
                    // remainder returned by the refund is then subtracted from the outbox's sent
                    // count as block-list numbers.
                    if (_smsInOutBoxRepository.SetRefundProcess(smsInOutBox.ID))
                    {
                        int restForBlockList = DoRefundFaildSmsCost(smsInOutBox);
                        if (restForBlockList > 0)
                        {
                            _smsInOutBoxRepository.DecBlockListFromSentCount(smsInOutBox.ID, restForBlockList);
                        }
                    }
                    _smsInOutBoxRepository.SetDeliveryReportRequest(smsInOutBox.ID, false);
                }
                else
                {
                    // An exception whose message contains SQL Server's deadlock prefix
                    // "Transaction (Process ID" triggers a fallback to SlsPrepareDeliveryReport,
                    // which may overwrite errorMessage. The method still returns true.
                    if (ex.GetExceptionErrorMessage().Contains("Transaction (Process ID"))
                        SlsPrepareDeliveryReport(smsInOutBox, out errorMessage);
                }
                QuickLog.Log(
                    $"خطا در گزارش تحویل جدید{CommonHelper.GetSmsRoute(smsInOutBox.From).GetDescription()} ارسال با کد پیگیری {smsInOutBox.ID} : {DateTime.Now.ToPersianString("dddd d MMMM yy 'ساعت' HH:mm")}",
                    ex.GetExceptionErrorMessage());
            }

            return true;
        }

        /// <summary>
        /// Reports on an intelligent or corresponding send. The fields needed from either entity
        /// are copied into locals, so the rest of the method is the same for both types.
        /// </summary>
        public bool SlsManyToManyPrepareDeliveryReport(EntityType entityType, int entityId, TariffPriceRefundCostType refundCostType, out string errorMessage)
        {
            errorMessage = string.Empty;
            // Page numbers start at 1, and each page holds 500 entries.
            int offset = 1;
            if (QuickLog.VerboseLog)
            {
                QuickLog.Log("begin SlsManyToManyPrepareDeliveryReport ", "entityId:" + entityId);
            }
            DateTime? actionDateTime;
            int count;
            int userId;
            string senderLine;
            switch (entityType)
            {
                case EntityType.IntelligentSend:
                    var intelligentSend = _intelligentSendRepository.GetByID(entityId);
                    actionDateTime = intelligentSend.ActionDateTime;
                    count = intelligentSend.Count;
                    userId = intelligentSend.Users_ID_Creator;
                    senderLine = intelligentSend.SenderLine.Number;
                    break;
                case EntityType.CorrespondingSend:
                    var correspondingSend = _correspondingSendRepository.GetByID(entityId);
                    actionDateTime = correspondingSend.ActionDateTime;
                    count = correspondingSend.Count;
                    userId = correspondingSend.Users_ID_Creator;
                    senderLine = correspondingSend.SenderLine.Number;
                    break;
                // Any other entity type is logged and thrown before the try block, so the
                // exception reaches the caller.
                default:
                    QuickLog.Log("فراخوانی اشتباه بروز رسانی وضعیت تحویل 5000 ارسال چند به چند");
                    throw new Exception("فراخوانی اشتباه بروز رسانی وضعیت تحویل 5000 ارسال چند به چند");
            }

            // Uses the same six-days-ago midnight cutoff as the outbox paths; a null
            // actionDateTime is not rejected.
            if (actionDateTime < DateTime.Now.AddDays(-6).Date)
            {
                errorMessage = "به علت اینکه مهلت یک هفته ای گرفتن گزارش پایان یافته است، امکان گرفتن گزارش تحویل  وجود ندارد";
                return false;
            }

            int topParentId = _userRepository.GetTopParent(userId);

            int ownerOfSettingsUserId;
            switch (topParentId)
            {
                case (int)Enums.SuperParentId.SMSPanelAdmin:
                    ownerOfSettingsUserId = (int)Enums.SuperParentId.SMSPanelAdmin;
                    break;
                case (int)Enums.SuperParentId.Moshaveran:
                    ownerOfSettingsUserId = (int)Enums.SuperParentId.Moshaveran;
                    break;
                default:
                    errorMessage = "بروز مشکل در گرفتن گزارش تحویل لطفا با پشتیانی تماس بگیرید";
                    QuickLog.Log(
                        "بروز مشکل در گرفتن گزارش تحویل لطفا با پشتیانی تماس بگیرید");
                    return false;
            }

            try
            {
                var slsSetting = _settingRepository.GetSlsSetting(ownerOfSettingsUserId, true);
                var slsUserId = slsSetting.UserId;
                var slsPassword = slsSetting.Password;

                // Unlike the outbox path, an empty last batch reference sets allowGetReport to
                // true, so the report goes ahead.
                if (count > 1)
                {
                    var allowGetReport = false;

                    var refId = _smsInOutBoxDetailRepository.GetLastBatchRefIdForManyToManySend(entityType, entityId);
                    if (!string.IsNullOrEmpty(refId))
                    {
                        var messageStatus512 = SmsWebService.GetMessagesStatus(slsUserId, slsPassword, new[] { refId.ToLong() }).FirstOrDefault();

                        if (messageStatus512 != null)
                        {
                            // The final statuses checked here include OperatorRulesViolatedError,
                            // where the outbox path checks the batch variant. A status at least 24
                            // hours old is also allowed.
                            if (
                                messageStatus512.Status == SlsSmsDelivery.Success.GetValue() ||
                                messageStatus512.Status == SlsSmsDelivery.ToReceiverProviderErr.GetValue() ||
                                messageStatus512.Status == SlsSmsDelivery.ToReceiverError.GetValue() ||
                                messageStatus512.Status == SlsSmsDelivery.OperatorRulesViolatedError.GetValue()
                                || (DateTime.Now - actionDateTime.GetValueOrDefault()).TotalHours >= 24
                            )
                            {
                                allowGetReport = true;
                            }
                        }
                    }
                    else
                    {
                        allowGetReport = true;
                    }

                    if (!allowGetReport)
                    {
                        errorMessage = "به علت اینکه پیام در صف ارسال مخابرات می باشد، امکان گرفتن گزارش تحویل وجود ندارد";
                        return false;
                    }
                }

                // Fetches the first page. Each later page is loaded at the end of the loop, and
                // the loop stops at the first empty page.
                List<SlsManyToManyForDeliveryReportList> slsManyToManyForDeliveryReportList = _smsInOutBoxDetailRepository.GetSlsManyToManyForDeliveryReportList(entityType, entityId, offset, 500).
                    ToList();

                List<MessageStatus> messageStatusList = new List<MessageStatus>();
                if (slsManyToManyForDeliveryReportList.Any())
                {
                    var slsSmsIds = slsManyToManyForDeliveryReportList.Select(x => x.RefId).ToList();
                    // Statuses for the whole page come from one provider call; a RefId that is not
                    // numeric makes long.Parse throw, which ends processing in the catch block.
                    messageStatusList = SmsWebService.GetMessagesStatus(slsUserId, slsPassword, slsSmsIds.Select(long.Parse));
                }
                while (slsManyToManyForDeliveryReportList.Any())
                {
                    var smsList = new List<BatchDeliveryModel>();
                    foreach (var item in slsManyToManyForDeliveryReportList)
                    {
                        // Canceled references are recorded straight away through
                        // UpdateBatchDeliveryForSls and skip the per-recipient lookup.
                        if (messageStatusList.Any(x => x.SmsId == Convert.ToInt64(item.RefId) && x.Status == SlsSmsDelivery.Cancel.GetValue()))
                        {
                            _smsInOutBoxDetailRepository.UpdateBatchDeliveryForSls(item.SmsInOutBoxId, item.RefId, SlsSmsDelivery.Cancel);
                        }
                        else
                        {
                            // Only details that were sent but not yet delivered for this reference
                            // are loaded, so recipients that already have a final status are not
                            // queried again.
                            var smsOutboxDetailIdAndMobiles = _smsInOutBoxDetailRepository
                                .GetSlsSentAndNotDeliveredByRefId(item.SmsInOutBoxId, item.RefId, false, false).ToList(); ;

                            if (smsOutboxDetailIdAndMobiles.Any())
                            {
                                string mobile = string.Empty;
                                var smsOutboxDetail = smsOutboxDetailIdAndMobiles
                                    .FirstOrDefault();
                                // As in the outbox path, a mobile number is sent only for a single
                                // recipient, without its leading zero.
                                if (smsOutboxDetail != null && smsOutboxDetailIdAndMobiles.Count == 1)
                                {
                                    mobile = smsOutboxDetail.Mobile.StartsWith("0")
                                        ? smsOutboxDetail.Mobile.Substring(1)
                                        : smsOutboxDetail.Mobile;
                                }

                                var result = Helper.GetSlsSmsStatus(new SmsInfo()
                                {
                                    vBatchId = item.RefId,
                                    SMSRoute = SMSRoutes.SmsSLS,
                                    IsBulk = smsOutboxDetailIdAndMobiles.Count > 1,
                                    MobileNumbers = mobile,
                                }, slsUserId, slsPassword);


                                if (result.Count > 0)
                                {
                                    foreach (var smsOutboxDetailIdAndMobile in smsOutboxDetailIdAndMobiles)
                                    {
                                        var searchNumber = (smsOutboxDetailIdAndMobile.Mobile.StartsWith("0") ? smsOutboxDetailIdAndMobile.Mobile.Substring(1) : smsOutboxDetailIdAndMobile.Mobile);
                                        // Recipients with no matching provider status are left out
                                        // of the list and keep their stored state.
                                        var singleResult = result.ToArray().FirstOrDefault(x => (((ClsStatus.STC_SMSStatus)x).ReceiveNumber == searchNumber)) as ClsStatus.STC_SMSStatus;
                                        if (singleResult != null)
                                        {
                                            var deliveryStatus = singleResult.DeliveryStatus.ToInt();
                                            smsList.Add(new BatchDeliveryModel()
                                            {
                                                Id = smsOutboxDetailIdAndMobile.SmsOutboxDetailId,
                                                DeliveryStatus = deliveryStatus,
                                            });
                                        }
                                    }
                                }
                            }
                        }

                    }
                    // Saves the page's results before moving to the next page, so an exception on
                    // a later page keeps the pages already written.
                    _smsInOutBoxDetailRepository.UpdateBatchDelivery(smsList);
                    // The page number moves up by one no matter how many rows were updated in this
                    // page.
                    offset++;
                    slsManyToManyForDeliveryReportList = _smsInOutBoxDetailRepository.GetSlsManyToManyForDeliveryReportList(entityType, entityId, offset, 500).ToList();
                    if (slsManyToManyForDeliveryReportList.Any())
                    {
                        var slsSmsIds = slsManyToManyForDeliveryReportList.Select(x => x.RefId).ToList();
                        messageStatusList = SmsWebService.GetMessagesStatus(slsUserId, slsPassword, slsSmsIds.Select(long.Parse));
                    }
                }
                // SetRefundProcess decides whether the refund for failed messages runs after all
                // pages are done.
                bool setRefundProcessResult;
                switch (entityType)
                {
                    case EntityType.IntelligentSend:
                        setRefundProcessResult = _intelligentSendRepository.SetRefundProcess(entityId);
                        break;
                    case EntityType.CorrespondingSend:
                        setRefundProcessResult = _correspondingSendRepository.SetRefundProcess(entityId);
                        break;
                    default:
                        QuickLog.Log("فراخوانی اشتباه بروز رسانی وضعیت تحویل 5000 ارسال چند به چند");
                        throw new Exception("فراخوانی اشتباه بروز رسانی وضعیت تحویل 5000 ارسال چند به چند");
                }


                if (setRefundProcessResult)
                {
                    DoRefundFaildManyToManySmsCost(entityType, entityId, userId, refundCostType, senderLine);
                }
                // The request flag is cleared only on this success path; the catch block below
                // does not clear it.
                switch (entityType)
                {
                    case EntityType.IntelligentSend:
                        _intelligentSendRepository.SetDeliveryReportRequest(entityId, false);
                        break;
                    case EntityType.CorrespondingSend:
                        _correspondingSendRepository.SetDeliveryReportRequest(entityId, false);
                        break;
                }
            }
            catch (Exception ex)
            {
                // Once the report is marked done, a failure still runs the refund through the same
                // SetRefundProcess check. Every failure is logged, and the method returns true.
                QuickLog.Log("deliver many to many error", QuickLog.GetExceptionErrorMessage(ex));
                switch (entityType)
                {
                    case EntityType.IntelligentSend:
                        if (_intelligentSendRepository.DeliveryReportIsDone(entityId))
                        {
                            if (_intelligentSendRepository.SetRefundProcess(entityId))
                            {
                                DoRefundFaildManyToManySmsCost(entityType, entityId, userId, refundCostType, senderLine);
                            }
                        }
                        QuickLog.Log(
                            $"خطا در گزارش تحویل {CommonHelper.GetSmsRoute(senderLine).GetDescription()} {entityType.GetDescription()} با کد پیگیری {entityId} : {DateTime.Now.ToPersianString("dddd d MMMM yy 'ساعت' HH:mm")}",
                            ex.GetExceptionErrorMessage());
                        break;
                    case EntityType.CorrespondingSend:
                        if (_correspondingSendRepository.DeliveryReportIsDone(entityId))
                        {
                            if (_correspondingSendRepository.SetRefundProcess(entityId))
                            {
                                DoRefundFaildManyToManySmsCost(entityType, entityId, userId, refundCostType, senderLine);
                            }
                        }
                        QuickLog.Log(
                            $"خطا در گزارش تحویل {CommonHelper.GetSmsRoute(senderLine).GetDescription()} {entityType.GetDescription()} با کد پیگیری {entityId} : {DateTime.Now.ToPersianString("dddd d MMMM yy 'ساعت' HH:mm")}",
                            ex.GetExceptionErrorMessage());
                        break;
                    default:
                        QuickLog.Log("فراخوانی اشتباه بروز رسانی وضعیت تحویل 5000 ارسال چند به چند", ex.GetExceptionErrorMessage());
                        break;
                }

            }
            return true;
        }

        #endregion SmsOutbox
    }
}
