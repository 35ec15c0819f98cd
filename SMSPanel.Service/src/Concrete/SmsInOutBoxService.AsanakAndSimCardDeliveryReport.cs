/*
 * Fetches delivery statuses for SMS sends that have already gone out and stores them. There are
 * two routes: many-to-many sends (corresponding or intelligent) checked through Asanak, and SIM
 * card sends checked through several providers. Both methods follow the same path. First they
 * reject a send that is older than the cutoff or too recent for its size, and pick the settings
 * account from the creator's top parent user. Then they page through the send's detail rows, ask
 * the provider for statuses, and write the matched statuses back in one batch per page. Finally
 * they start the refund for failed messages when the refund flag can be set, and clear the
 * delivery report request flag.
 */
using SMSPanel.Common;
using SMSPanel.Common.Attributes;
using SMSPanel.Common.Enums;
using SMSPanel.Common.Extensions;
using SMSPanel.Domain.Abstract;
using SMSPanel.Domain.Enums;
using SMSPanel.Domain.Helpers;
using SMSPanel.Domain.Models;
using SMSPanel.Service.Abstract;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Web;

namespace SMSPanel.Service.Concrete
{
    public partial class SmsInOutBoxService : ISmsInOutBoxService
    {
        /// <summary>
        /// Returns false with a user-facing message when the request is rejected before any work
        /// starts, and true in every other case, including when an exception was caught.
        /// </summary>
        public bool AsanakManyToManyPrepareDeliveryReport(EntityType entityType, int entityId, bool emailAlarm, out string errorMessage)
        {
            DateTime? createDateTime;
            int batchSmsCount, createUser;
            string fromNumber;
            CorrespondingSend corr = null;
            IntelligentSend intel = null;
            string exceptionMessage = "فراخوانی اشتباه بروز رسانی وضعیت تحویل خط ثابت ارسال چند به چند";
            // Only the entity matching entityType is loaded, so exactly one of corr and intel is
            // non-null. The email step at the end relies on that, passing the one that was loaded.
            if (entityType == EntityType.CorrespondingSend)
            {
                corr = _correspondingSendRepository.GetByID(entityId);
                createDateTime = corr.ActionDateTime;
                batchSmsCount = corr.Count;
                createUser = corr.Users_ID_Creator;
                fromNumber = corr.SenderLine.Number;
            }
            else if (entityType == EntityType.IntelligentSend)
            {
                intel = _intelligentSendRepository.GetByID(entityId);
                createDateTime = intel.ActionDateTime;
                batchSmsCount = intel.Count;
                createUser = intel.Users_ID_Creator;
                fromNumber = intel.SenderLine.Number;
            }
            else
                throw new Exception(exceptionMessage);
           errorMessage = string.Empty;
            var pageNumber = 1;
            // The cutoff is midnight six days back. Run at 09:30, it accepts any send from that
            // midnight on, which is almost seven days. A null create time makes this lifted
            // comparison false. GetValueOrDefault then yields DateTime.MinValue, so minuteDiff is
            // huge and every waiting rule below passes.
            if (createDateTime < DateTime.Now.AddDays(-6).Date)
            {
                errorMessage = "به علت اینکه مهلت یک هفته ای گرفتن گزارش پایان یافته است، امکان گرفتن گزارش تحویل  وجود ندارد";
                return false;
            }
            var minuteDiff = (DateTime.Now - createDateTime.GetValueOrDefault()).TotalMinutes;
            // The required wait grows with batch size. 5,000 messages sent 30 minutes ago are
            // rejected until 60 minutes have passed. 20,000 messages at 90 minutes are rejected
            // until 120. A batch of 1,000 or fewer only faces the one-minute rule below.
            if (batchSmsCount > 1000 && batchSmsCount <= 10000 && minuteDiff < 60)
            {
                errorMessage = "برای گرفتن گزارش تحویل یک ساعت بعد از ارسال اقدام نمایید";
                return false;
            }
            else
            {
                if (batchSmsCount > 10000 && minuteDiff < 120)
                {
                    errorMessage = "برای گرفتن گزارش تحویل دو ساعت بعد از ارسال اقدام نمایید";
                    return false;
                }
            }
            // Math.Abs also rejects a create time that lies less than a minute in the future.
            if (Math.Abs(minuteDiff) < 1)
            {
                errorMessage = "برای گرفتن گزارش تحویل حداقل یک دقیقه بعد از ارسال اقدام نمایید";
                return false;
            }
            // Only sends whose creator's top parent is one of the two known accounts can proceed,
            // and that account's id selects which Asanak credentials are read. Any other top
            // parent ends the call with a support message.
            var topParent = _userRepository.GetTopParent(createUser);
            int setingUserId;
            switch (topParent)
            {
                case (int) UsersName.Welrira:
                    setingUserId = (int) UsersName.Welrira;
                    break;
                case (int) UsersName.Selnora:
                    setingUserId = (int) UsersName.Selnora;
                    break;
                default:
                    errorMessage = "بروز مشکل در گرفتن گزارش تحویل لطفا با پشتیانی تماس بگیرید";
                    return false;
            }


            try
            {
                // Only rows actually sent are queried, skipping rows marked as not updatable.
                // Filtering happens after paging, so a page can shrink or become empty even though
                // later pages still hold rows. Only an empty unfiltered page ends the loop.
                var pageRows = _smsInOutBoxDetailRepository.GetListForManyToMany(entityType, entityId, pageNumber,100).ToList();
                var details = pageRows.Where(x=>x.Delivery!=(int)AsanakSmsDelivery.NotUpdatableBacauseOASException && x.SendStatus==SMSSendStatus.Sent).ToList();
                // Credentials are read once, before the loop, and reused for every page.
                var asanakSetting = _settingRepository.GetAsanakSetting(setingUserId);
                var user = asanakSetting.User;
                var password = asanakSetting.Password;

                // The loop is driven by the unfiltered page. A page whose rows were all filtered
                // out still advances to the next page.
                while (pageRows.Any())
                {
                    // Pauses one second before each page is processed, the first page included, so
                    // a send of N pages spends at least N seconds here.
                    Thread.Sleep(1000);
                    var refItems = new RefItem[details.Count];
                    if (refItems.Length > 0)
                    {
                        var k = 0;
                        foreach (var item in details)
                        {
                            refItems[k].Number = item.Number;
                            refItems[k].RefId = item.RefId;
                            refItems[k].AsanakSmsDelivery = (AsanakSmsDelivery)item.Delivery;
                            k++;
                        }
                        var result = new SmsInfo
                            {
                                RefItems = refItems, SMSRoute = SMSRoutes.OwnOperatorAutomaticDelivery
                            };

                        // The provider is queried only when the repository reports that some
                        // reference in this page is still not delivered on this route. Otherwise
                        // the page is skipped without a status call.
                        if (_smsInOutBoxDetailRepository.ExistNotDeliveredInBatchForManyToManySend(entityType, entityId, refItems, (int)OutBoxSmsStatus.Send, SMSRoutes.OwnOperatorAutomaticDelivery))
                        {
                            var statusResult = Helper.GetAsanakSmsStatus(result, user, password);

                            if (statusResult.Count > 0)
                            {
                                var batchDeliveryModel = new List<BatchDeliveryModel>();
                                foreach (var detail in details)
                                {

                                    // Stored numbers may lack the leading zero, so a number
                                    // starting with 9 gets a 0 in front. For example, 9xxxxxxxxx
                                    // becomes 09xxxxxxxxx before being compared with the
                                    // provider's ReceiveNumber.
                                    var searchNumber = detail.Number.StartsWith("9") ? "0" + detail.Number : detail.Number;
                                    // The status list is scanned linearly for each detail and the
                                    // first match wins. If a recipient appears twice in one page,
                                    // both rows receive that same status.
                                    var item = statusResult.ToArray().FirstOrDefault(x => ((ClsStatus.STC_SMSStatus) x).ReceiveNumber == searchNumber) as ClsStatus.STC_SMSStatus;
                                    if (item != null)
                                    {
                                        var deliveryStatus = item.DeliveryStatus.ToInt();
                                        // Only details with a matching status are added. Rows the
                                        // provider did not report keep their stored delivery
                                        // value.
                                        batchDeliveryModel.Add(new BatchDeliveryModel { Id=detail.ID,DeliveryStatus= deliveryStatus});
                                    }
                                }
                                // One batch update is written per page, even when the list is
                                // empty.
                                _smsInOutBoxDetailRepository.UpdateBatchDelivery(batchDeliveryModel);
                            }
                        }
                    }

                    // Moves to the next page of 100 rows. The same filter as the first page is
                    // applied, so each iteration sees rows chosen by identical rules.
                    pageNumber++;
                    pageRows = _smsInOutBoxDetailRepository.GetListForManyToMany(entityType, entityId, pageNumber, 100).ToList();
                    details = pageRows.Where(x => x.Delivery != (int)AsanakSmsDelivery.NotUpdatableBacauseOASException && x.SendStatus == SMSSendStatus.Sent).ToList();

                }

                bool refundProcessIsStarted;
                // The refund runs only when SetRefundProcess returns true, so it depends on the
                // repository's answer and not just on the paging having finished.
                if (entityType == EntityType.CorrespondingSend)
                {
                    refundProcessIsStarted = _correspondingSendRepository.SetRefundProcess(entityId, true);
                }else if (entityType == EntityType.IntelligentSend)
                {
                    refundProcessIsStarted = _intelligentSendRepository.SetRefundProcess(entityId, true);
                }else
                    throw new Exception(exceptionMessage);

                if (refundProcessIsStarted)
                {
                    DoRefundFaildManyToManySmsCost(entityType, entityId, createUser,
                        TariffPriceRefundCostType.NotifyStatusIsNotDelivered, fromNumber);
                }
                // Clearing the request flag marks this send's delivery report request as handled.
                // The notification mail is sent only when emailAlarm is set.
                if (entityType == EntityType.CorrespondingSend)
                {
                    _correspondingSendRepository.SetDeliveryReportRequest(entityId, false);
                    if (emailAlarm)
                        SendNotificationMailOnFixedLineDeliveryReportDone(corr);
                }
                else if (entityType == EntityType.IntelligentSend)
                {
                    _intelligentSendRepository.SetDeliveryReportRequest(entityId, false);
                    if (emailAlarm)
                        SendNotificationMailOnFixedLineDeliveryReportDone(intel);
                }

            }
            catch (Exception ex)
            {
                // Any exception from paging, the provider call or the refund lands here. If the
                // repository already reports the delivery report as done, the refund is still
                // attempted. Unlike the SIM card path, the request flag is not cleared in this
                // case.
                if (entityType == EntityType.CorrespondingSend)
                {
                    if (_correspondingSendRepository.DeliveryReportIsDone(entityId))
                    {
                    if (_correspondingSendRepository.SetRefundProcess(entityId, true))
                    {
                            DoRefundFaildManyToManySmsCost(entityType,entityId, createUser, TariffPriceRefundCostType.NotifyStatusIsNotDelivered,fromNumber);
                    }
                }
                else
                    {
                    // When the exception message contains this transaction text, the whole method
                    // is rerun with the same arguments. errorMessage takes the rerun's value, but
                    // its return value is ignored. Exceptions without this text are swallowed with
                    // no further action.
                    if (ex.GetExceptionErrorMessage().Contains("Transaction (Process ID"))
                        {
                        AsanakManyToManyPrepareDeliveryReport(entityType,entityId,emailAlarm, out  errorMessage);
                    }
                }
                }
                else if (entityType == EntityType.IntelligentSend)
                {
                    if (_intelligentSendRepository.DeliveryReportIsDone(entityId))
                    {
                        if (_intelligentSendRepository.SetRefundProcess(entityId, true))
                        {
                            DoRefundFaildManyToManySmsCost(entityType, entityId, createUser,
                                TariffPriceRefundCostType.NotifyStatusIsNotDelivered, fromNumber);
                        }
                    }
                    else
                    {
                        if (ex.GetExceptionErrorMessage().Contains("Transaction (Process ID"))
                        {
                            AsanakManyToManyPrepareDeliveryReport(entityType, entityId, emailAlarm, out errorMessage);
                        }
                    }
                }
            }
            // Reached after both a completed run and a caught exception, so true alone does not
            // show that statuses were stored.
            return true;
        }

        /// <summary>
        /// Returns false with a message when the request is rejected up front, and true otherwise,
        /// even after a caught exception.
        /// </summary>
        public bool SimCardPrepareDeliveryReport(SMSInOutBox smsInOutBox, out string errorMessage)
        {
            errorMessage = string.Empty;
            var pageNumber = 1;
            // Page size depends on the provider: Signal 300, PMeli and HodHod 500, Candoo 90, any
            // other or none 100. PMeli does not page by this size, since it groups rows by
            // reference id instead.
            var size = smsInOutBox.SimCardSmsProvider == SimCardSmsProvider.Signal ? 300 : 500;
            if (smsInOutBox.SimCardSmsProvider != SimCardSmsProvider.HodHod)
            {
                if (smsInOutBox.SimCardSmsProvider == SimCardSmsProvider.Candoo)
                {
                    size = 90;
                }
                else if (smsInOutBox.SimCardSmsProvider != SimCardSmsProvider.PMeli && smsInOutBox.SimCardSmsProvider != SimCardSmsProvider.Signal)
                {
                    size = 100;
                }
            }
            if (smsInOutBox.ActionDateTime < DateTime.Now.AddDays(-6).Date)
            {
                errorMessage = "به علت اینکه مهلت یک هفته ای گرفتن گزارش پایان یافته است، امکان گرفتن گزارش تحویل  وجود ندارد";
                return false;
            }
            var minuteDiff = (DateTime.Now - smsInOutBox.ActionDateTime.GetValueOrDefault()).TotalMinutes;
            // The wait depends on message count. More than 10,000 needs 120 minutes and 101 to
            // 10,000 needs 60. Then 11 to 100 needs 5 minutes and 10 or fewer needs 1. For
            // example, 50 messages sent 3 minutes ago are rejected by the five-minute rule.
            if (smsInOutBox.Count > 100 && smsInOutBox.Count <= 10000 && minuteDiff < 60)
            {
                errorMessage = "برای گرفتن گزارش تحویل یک ساعت بعد از ارسال اقدام نمایید";
                return false;
            }
            else
            {
                if (smsInOutBox.Count > 10000 && minuteDiff < 120)
                {
                    errorMessage = "برای گرفتن گزارش تحویل دو ساعت بعد از ارسال اقدام نمایید";
                    return false;
                }
            }
            if (smsInOutBox.Count > 10 && smsInOutBox.Count <= 100 && minuteDiff < 5)
            {
                errorMessage = "برای گرفتن گزارش تحویل حداقل پنج دقیقه بعد از ارسال اقدام نمایید";
                return false;
            }
            if (smsInOutBox.Count <= 10 && minuteDiff < 1)
            {
                errorMessage = "برای گرفتن گزارش تحویل حداقل یک دقیقه بعد از ارسال اقدام نمایید";
                return false;
            }

            // The creator's top parent picks both the settings account and the API URL the status
            // request goes to. Any other top parent is rejected.
            var topParent = _userRepository.GetTopParent(smsInOutBox.Users_ID_Creator);
            int setingUserId;
            string url;
            switch (topParent)
            {
                case (int)UsersName.Welrira:
                    setingUserId = (int)UsersName.Welrira;
                    url = Helper.ZallazoSimcardApiUrl;
                    break;
                case (int)UsersName.Selnora:
                    setingUserId = (int)UsersName.Selnora;
                    url = Helper.WebOneSimcardApiUrl;
                    break;
                default:
                    errorMessage = "بروز مشکل در گرفتن گزارش تحویل لطفا با پشتیانی تماس بگیرید";
                    return false;
            }

            try
            {
                string smsProviderUserName =string.Empty, smsProviderPassword =string.Empty;
                var simCardSetting = _settingRepository.GetSimCardSetting(setingUserId);
                // Each known provider has its own user and password in the settings. A provider
                // not listed leaves both strings empty, and they are sent that way.
                if (smsInOutBox.SimCardSmsProvider != null)
                    switch (smsInOutBox.SimCardSmsProvider)
                    {
                        case SimCardSmsProvider.Signal:
                            smsProviderUserName = simCardSetting.SignalUser;
                            smsProviderPassword = simCardSetting.SignalPassword;
                            break;
                        case SimCardSmsProvider.PMeli:
                            smsProviderUserName = simCardSetting.PMeliUser;
                            smsProviderPassword = simCardSetting.PMeliPassword;
                            break;
                        case SimCardSmsProvider.HodHod:
                            smsProviderUserName = simCardSetting.HodHodUser;
                            smsProviderPassword = simCardSetting.HodHodPassword;
                            break;
                        case SimCardSmsProvider.Candoo:
                            smsProviderUserName = simCardSetting.CandooUser;
                            smsProviderPassword = simCardSetting.CandooPassword;
                            break;
                    }
                var details = new List<SMSInOutBoxDetail>();
                var isMtn = false;

                // The flag is only looked up for Candoo sends whose From is SimCard. The out value
                // from GetSenderNumberInfo is passed on as isMtn; for all other sends it stays
                // false.
                if (smsInOutBox.From == "SimCard" && smsInOutBox.SimCardSmsProvider == SimCardSmsProvider.Candoo)
                {
                    _smsLineRepository.GetSenderNumberInfo(smsInOutBox.ID, out var isMci);
                    isMtn = isMci;
                }

                // PMeli rows are grouped by reference id. Each reference gets one status call
                // covering its sent but undelivered rows, so the number of calls equals the number
                // of distinct reference ids.
                if (smsInOutBox.SimCardSmsProvider == SimCardSmsProvider.PMeli)
                {
                    var refUniqueIdList = _smsInOutBoxDetailRepository.GetPMeliRefIdList(smsInOutBox.ID).ToList();
                    if (refUniqueIdList.Any())
                    {
                        foreach (var refUniqueId in refUniqueIdList)
                        {
                            var toBeDelivered = _smsInOutBoxDetailRepository.GetPMeliSentAndNotDeliveredByRefId(smsInOutBox.ID, refUniqueId).ToArray();
                            var refItems = new RefItem[toBeDelivered.Count()];
                            for (var i = 0; i < toBeDelivered.Count(); i++)
                            {
                                // Every item in this request shares the same reference id and
                                // differs only by mobile number.
                                refItems[i].RefId = refUniqueId;
                                refItems[i].Number = toBeDelivered[i].Mobile;
                            }

                            var result = new SmsInfo
                            {
                                RefItems = refItems,
                                SMSRoute = SMSRoutes.SimCardAutomaticDelivery,
                                vNumber = smsInOutBox.From,
                                SmsOutboxSimCardSmsProvider = smsInOutBox.SimCardSmsProvider ??  SimCardSmsProvider.Zallazo
                            };

                            var statusResult = Helper.GetSimCardSmsStatus(result, smsProviderUserName, smsProviderPassword, url, isMtn);
                            if (statusResult.Count > 0)
                            {
                                var batchDeliveryModel = new List<BatchDeliveryModel>();
                                foreach (var smsId in toBeDelivered)
                                {

                                    var searchNumber = smsId.Mobile.StartsWith("9") ? "0" + smsId.Mobile : smsId.Mobile;
                                    var item = statusResult.ToArray().FirstOrDefault(x => ((ClsStatus.STC_SMSStatus)x).ReceiveNumber == searchNumber) as ClsStatus.STC_SMSStatus;
                                    if (item != null)
                                    {
                                        var deliveryStatus = item.DeliveryStatus.ToInt();
                                        // The row to update is identified by SmsOutboxDetailId
                                        // from the PMeli query rather than by a detail ID.
                                        batchDeliveryModel.Add(new BatchDeliveryModel { Id = smsId.SmsOutboxDetailId, DeliveryStatus = deliveryStatus });
                                    }
                                }
                                _smsInOutBoxDetailRepository.UpdateBatchDelivery(batchDeliveryModel);
                            }
                        }
                    }
                }
                else
                {
                    // The same pageNumber is requested on every pass. The loop continues until
                    // this repository call returns no rows.
                    details = _smsInOutBoxDetailRepository.GetSimcardBatcthForDelivery(smsInOutBox.ID, pageNumber, size).ToList();

                    while (details.Any())
                    {
                        var refItems = new RefItem[details.Count];
                        if (refItems.Length > 0)
                        {
                            var k = 0;
                            foreach (var item in details)
                            {
                                refItems[k].Number = item.Number;
                                refItems[k].RefId = item.RefId;
                                refItems[k].SimCardDelivery = (SimCardSmsDelivery)item.Delivery;
                                k++;
                            }

                            var result = new SmsInfo
                            {
                                RefItems = refItems,
                                SMSRoute = SMSRoutes.SimCardAutomaticDelivery,
                                vNumber = smsInOutBox.From,
                                SmsOutboxSimCardSmsProvider = smsInOutBox.SimCardSmsProvider ??  SimCardSmsProvider.Zallazo
                            };

                            // This check uses the outbox repository instead of the detail
                            // repository. A batch with nothing still undelivered is skipped
                            // without contacting the provider.
                            if (_smsInOutBoxRepository.ExistNotDeliveredInBatch(refItems, (int) OutBoxSmsStatus.Send, SMSRoutes.SimCardAutomaticDelivery))
                            {
                                var statusResult = Helper.GetSimCardSmsStatus(result, smsProviderUserName, smsProviderPassword, url, isMtn);

                                if (statusResult.Count > 0)
                                {
                                    var batchDeliveryModel = new List<BatchDeliveryModel>();
                                    foreach (var detail in details)
                                    {

                                        // The same leading-zero normalization as the many-to-many
                                        // path is applied, so stored and reported numbers compare
                                        // equal.
                                        var searchNumber = detail.Number.StartsWith("9") ? "0" + detail.Number : detail.Number;
                                        var item = statusResult.ToArray().FirstOrDefault(x => ((ClsStatus.STC_SMSStatus)x).ReceiveNumber == searchNumber) as ClsStatus.STC_SMSStatus;
                                        if (item != null)
                                        {
                                            var deliveryStatus = item.DeliveryStatus.ToInt();
                                            batchDeliveryModel.Add(new BatchDeliveryModel {Id = detail.ID, DeliveryStatus = deliveryStatus});
                                        }
                                    }
                                    _smsInOutBoxDetailRepository.UpdateBatchDelivery(batchDeliveryModel);
                                }
                            }
                        }

                        // Fetched again with an unchanged page number and size. The loop ends only
                        // once this call returns an empty list.
                        details = _smsInOutBoxDetailRepository.GetSimcardBatcthForDelivery(smsInOutBox.ID, pageNumber, size).ToList();

                    }
                }

                // The refund runs only when setting the refund flag returns true. The request flag
                // is cleared afterwards either way.
                if (_smsInOutBoxRepository.SetRefundProcess(smsInOutBox.ID, true))
                {
                    DoRefundFaildSmsCost(smsInOutBox);
                }

                _smsInOutBoxRepository.SetDeliveryReportRequest(smsInOutBox.ID, false);

            }
            catch (Exception ex)
            {
                // If the report is already marked done, the refund and flag clearing from the
                // normal path are repeated here.
                if (_smsInOutBoxRepository.DeliveryReportIsDone(smsInOutBox.ID))
                {
                    if (_smsInOutBoxRepository.SetRefundProcess(smsInOutBox.ID, true))
                    {
                        DoRefundFaildSmsCost(smsInOutBox);
                    }

                    _smsInOutBoxRepository.SetDeliveryReportRequest(smsInOutBox.ID, false);
                }
                else
                {
                    // On the transaction text, the method is rerun from the start, and the rerun
                    // redoes every check. Its return value is ignored.
                    if (ex.GetExceptionErrorMessage().Contains("Transaction (Process ID"))
                    {
                        SimCardPrepareDeliveryReport(smsInOutBox, out errorMessage);
                    }
                }
                // The log entry is written for every caught exception, including one followed by a
                // successful rerun. It holds the route description, the send ID and the current
                // time in Persian format.
                var err =
                    $"خطا در گزارش تحویل {CommonHelper.GetSmsRoute(smsInOutBox.From).GetDescription()} ارسال با کد پیگیری {smsInOutBox.ID} : {DateTime.Now.ToPersianString()}";
                QuickLog.Log("خطا در گزارش تحویل در متد SimCardPrepareDeliveryReport", err, string.Empty);
            }

            // Returned after both success and a caught exception.
            return true;

        }
    }
}
