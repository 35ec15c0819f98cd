/*
 * Fetches delivery statuses from external SMS providers for sent messages and writes them back to
 * the stored message details, then starts a refund of failed-message costs. Each method first
 * resolves the sender's top-level parent user, since that parent selects which provider
 * credentials and API URL are used. The method then walks the message details in repeated calls of
 * 100 rows, builds a RefItem array for each call, asks the provider for statuses and saves the
 * matching ones through UpdateBatchDelivery. After the walk, a refund flag is set, and the refund
 * runs only when that call returns true. On a failure whose message contains "Transaction (Process
 * ID", the whole report is run again by a recursive call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Remoting.Messaging;
using SMSPanel.Common;
using SMSPanel.Common.Enums;
using SMSPanel.Common.Extensions;
using SMSPanel.Domain.Abstract;
using SMSPanel.Domain.Concrete;
using SMSPanel.Domain.Enums;
using SMSPanel.Domain.Helpers;
using SMSPanel.Domain.Models;
using SMSPanel.Service.Abstract;

using System.Transactions;
using System.Web.WebSockets;
using Dapper;
using SMSPanel.RPGWebService;

namespace SMSPanel.Service.Concrete
{
    public partial class SmsInOutBoxService : ISmsInOutBoxService
    {
        
        #region RPG

        /// <summary>
        /// Refreshes RPG delivery statuses for one outbox entry. After the parent check it returns
        /// true on success and also after a caught exception; errorMessage is non-empty only for an
        /// unknown parent, or when a retry sets it.
        /// </summary>
        public bool Rpg5000PrepareDeliveryReport(SMSInOutBox smsInOutBox, out string errorMessage, bool is48HourseDeliveryReport = false)
        {
            errorMessage = string.Empty;
            // Counter passed to the repository with a size of 100. It starts at 1 and is raised by
            // one per loop pass until a call returns no rows.
            var resourceCounter = 1;
            var topParentId = _userRepository.GetTopParent(smsInOutBox.Users_ID_Creator);
            int smsOwnerParentId;
            // Only top parents 2191 and 2201 have RPG settings here. The chosen id is passed to
            // GetRpg5000Setting.
            switch (topParentId)
            {
                case 2191:
                    smsOwnerParentId = 2191;
                    break;
                case 2201:
                    smsOwnerParentId = 2201;
                    break;
                // Any other top parent sets a user-facing message, logs a timestamped note and
                // returns false before any repository work.
                default:
                    errorMessage =
                        "بروز مشکل در گرفتن گزارش تحویل لطفا با پشتیانی تماس بگیرید";
                    QuickLog.Log($"صاحب تنظیمات پیام گستران 5000 مشخص نشده است {DateTime.Now.ToPersianString("dddd d MMMM yy 'ساعت' HH:mm")}");
                    return false;
            }

            try 
            {
                // The flag is forwarded unchanged to every fetch, so it shapes each call of 100
                // rows the loop requests.
                var batchItems =
                    _smsInOutBoxDetailRepository.GetRpg5000BatcthForDelivery(
                        smsInOutBox.ID, 
                        resourceCounter, 
                        100,
                        is48HourseDeliveryReport).ToList();
                var rpg5000Setting = _settingRepository.GetRpg5000Setting(smsOwnerParentId);

                var rpg5000Username = rpg5000Setting.Username;
                var rpg5000Password = rpg5000Setting.Password;
                // Runs once, after the first set of rows is read and before any status is
                // requested.
                _smsInOutBoxDetailRepository.UpdateDeliveryRpg5000ForErrorInSend(smsInOutBox.ID);
                // The loop ends on the first call that returns no rows.
                while (batchItems.Any())
                {
                    // Sized to the rows just read, so the guard below is false only when the set
                    // is empty, which the loop condition already excludes.
                    var refItems = new RefItem[batchItems.Count];

                    if (refItems.Length > 0)
                    {
                        int refListCount = 0;
                        // Fills the RefItem slots in the same order as batchItems, carrying each
                        // row's stored Delivery value into the RPG delivery enum.
                        foreach (var item in batchItems)
                        {
                            refItems[refListCount].Number = item.Number;
                            refItems[refListCount].RefId = item.RefId;
                            refItems[refListCount].Rpg5000Delivery = (RpgSmsDelivery)item.Delivery;
                            refListCount++;
                        }

                        var infos = new SmsInfo()
                        {
                            RefItems = refItems,
                            SMSRoute = SMSRoutes.RPG,
                        
                        };

                        // Sends the whole set in one request with the owner's RPG credentials.
                        var pricingResult = Helper.GetRpg5000SmsStatus(infos, rpg5000Username, rpg5000Password).ToList();

                        // If the provider returns nothing, no row of this set is updated, and the
                        // loop still moves on to the next set.
                        if (pricingResult.Count > 0)
                        {
                            var batchList = new List<BatchDeliveryModel>();
                            foreach (var detail in batchItems)
                            {
                                // Matches on RefId and takes the first hit. A detail without a
                                // matching RefId is left out and keeps its old status.
                                var findPart = pricingResult.FirstOrDefault(x => x.RefId == detail.RefId);
                                if (findPart != null)
                                {
                                    batchList.Add(new BatchDeliveryModel()
                                    {
                                        Id = detail.ID,
                                        DeliveryStatus = findPart.DeliveryStatus
                                    });
                                }
                            }

                            // Writes only the matched rows; unmatched ones stay for a later report
                            // run.
                            _smsInOutBoxDetailRepository.UpdateBatchDelivery(batchList);
                        }
                    }

                    // Next call: resourceCounter 2 asks for the second set of 100, and so on.
                    resourceCounter++;
                    batchItems =
                        _smsInOutBoxDetailRepository.GetRpg5000BatcthForDelivery(
                            smsInOutBox.ID, 
                            resourceCounter, 
                            100, 
                            is48HourseDeliveryReport).
                            ToList();
                }



                // Refund and clearing the request run only once the repository reports that the
                // report is complete. Otherwise the request stays open.
                if (_smsInOutBoxRepository.DeliveryReportIsDone(smsInOutBox.ID))
                {
                   
                    // The refund of failed-message costs runs only when SetRefundProcess returns
                    // true.
                    if (_smsInOutBoxRepository.SetRefundProcess(smsInOutBox.ID, true))
                        DoRefundFaildSmsCost(smsInOutBox);
                    // Cleared whether or not a refund was started.
                    _smsInOutBoxRepository.SetDeliveryReportRequest(smsInOutBox.ID, false);
                }

                return true;
            }
            catch (Exception exception)
            {
                // If the report counts as complete even after a failure, it gets the same refund
                // and request clearing as the success path.
                if (_smsInOutBoxRepository.DeliveryReportIsDone(smsInOutBox.ID))
                {
                    if (_smsInOutBoxRepository.SetRefundProcess(smsInOutBox.ID, true))
                        DoRefundFaildSmsCost(smsInOutBox);
                    _smsInOutBoxRepository.SetDeliveryReportRequest(smsInOutBox.ID, false);
                }
                else if (CommonHelper.GetExceptionErrorMessage(exception).Contains("Transaction (Process ID"))
                
                {
                    // Matches a database transaction error text. It retries the whole report once
                    // per such failure, without the 48-hour flag, so the retry uses its default
                    // false. The retry's errorMessage replaces this one.
                    Rpg5000PrepareDeliveryReport(smsInOutBox, out errorMessage);
                }

                // Logged for every caught exception, including those that were retried, with the
                // route taken from the sender and the entry id.
                QuickLog.Log(
                    $"خطا در گزارش تحویل {CommonHelper.GetSmsRoute(smsInOutBox.From).GetDescription()} ارسال با کد پیگیری {smsInOutBox.ID} : {DateTime.Now.ToPersianString("dddd d MMMM yy 'ساعت' HH:mm")}",
                    CommonHelper.GetExceptionErrorMessage(exception));
            }

            // Reached only from the catch block, so a failed run still reports true.
            return true;
        }

        #endregion

        #region SimCard


       
        /// <summary>
        /// Refreshes SIM-card delivery statuses for a many-to-many send, read from either the
        /// corresponding-send or the intelligent-send repository. It returns false with a message
        /// when the send is too old or too recent, or the owner is unknown; otherwise it returns
        /// true, even after a caught exception.
        /// </summary>
        public bool SimCardManyToManyPrepareDeliveryReport(EntityType entityType, int entityId, out string errorMessage, bool swapableAccount = false)
        {
            errorMessage = string.Empty;
            var resourceCounter = 1;
            DateTime? actionDateTime;
            int sendCount;
            int parentId;
            string lineNumber;
            SimCardSmsProvider simCardSmsOwner;
            // Both branches take the same five values. A null SimCardDeviceSender becomes Unknown,
            // which keeps the Signal credentials chosen below.
            if (entityType == EntityType.CorrespondingSend)
            {
                var correspondingSend = _correspondingSendRepository.GetByID(entityId);
                actionDateTime = correspondingSend.ActionDateTime;
                sendCount = correspondingSend.Count;
                parentId = correspondingSend.Users_ID_Creator;
                lineNumber = correspondingSend.SenderLine.Number;
                simCardSmsOwner = correspondingSend.SimCardDeviceSender ?? SimCardSmsProvider.Unknown;
            }
            else if (entityType == EntityType.IntelligentSend)
            {
                var intelligentSend = _intelligentSendRepository.GetByID(entityId);
                actionDateTime = intelligentSend.ActionDateTime;
                sendCount = intelligentSend.Count;
                parentId = intelligentSend.Users_ID_Creator;
                lineNumber = intelligentSend.SenderLine.Number;
                simCardSmsOwner = intelligentSend.SimCardDeviceSender ?? SimCardSmsProvider.Unknown;
            }
            else
            {
                // Any other entity type throws before anything is read or written.
                throw new Exception("فراخوانی اشتباه بروز رسانی وضعیت تحویل جی اس ام ارسال چند به چند");
            }

            // The cutoff is midnight six days back. Example: at 15:00 on the 10th, the cutoff is
            // 00:00 on the 4th, so a send on the 3rd is rejected. A null action time compares
            // false and passes.
            if (actionDateTime < DateTime.Now.AddDays(-6).Date)
            {
                errorMessage =
                    "به علت اینکه مهلت یک هفته ای گرفتن گزارش پایان یافته است، امکان گرفتن گزارش تحویل  وجود ندارد";
                return false;
            }

            // Minutes since the send. A null action time becomes DateTime.MinValue, which gives a
            // very large value that passes every wait check below.
            var timeout = (DateTime.Now - actionDateTime.GetValueOrDefault()).TotalMinutes;

            // Waiting rules by size: up to 1000 messages needs only the one-minute check, 1001 to
            // 10000 needs 60 minutes, and more than 10000 needs 120 minutes. Example: 5000 sent 30
            // minutes ago is rejected.
            if (sendCount > 1000 && sendCount <= 10000 && timeout < 60)
            {
                errorMessage = "برای گرفتن گزارش تحویل یک ساعت بعد از ارسال اقدام نمایید";
                return false;
            }
            if (sendCount > 10000 && timeout < 120)
            {
                errorMessage = "برای گرفتن گزارش تحویل دو ساعت بعد از ارسال اقدام نمایید";
                return false;
            }

            // Using the absolute value also rejects action times less than a minute in the future.
            if (Math.Abs(timeout) < 1)
            {
                errorMessage = "برای گرفتن گزارش تحویل حداقل یک دقیقه بعد از ارسال اقدام نمایید";
                return false;
            }

            var topParentId = _userRepository.GetTopParent(parentId);
            int smsOwnerParentId;
            string simcardApiUrl;

            // Each allowed top parent fixes both the settings owner and the SIM-card API URL. Any
            // other parent returns false with a logged note.
            switch (topParentId)
            {
                case 2191:
                    smsOwnerParentId = 2191;
                    simcardApiUrl = Helper.ZallazoSimcardApiUrl;
                    break;
                case 2201:
                    smsOwnerParentId = 2201;
                    simcardApiUrl = Helper.ElvaTecSimcardApiUrl;
                    break;
                default:
                    errorMessage =
                        "بروز مشکل در گرفتن گزارش تحویل لطفا با پشتیانی تماس بگیرید";
                    QuickLog.Log($"صاحب تنظیمات مگفا مشخص نشده است {DateTime.Now.ToPersianString("dddd d MMMM yy 'ساعت' HH:mm")}");
                    return false;
            }

            try
            {
                bool isSwap = false;
                // The swap option is honoured only for the line whose number is exactly "SimCard";
                // every other line sends false.
                if (lineNumber == "SimCard") // سیم کارت
                {
                    isSwap = swapableAccount;
                }

                var pageRows = _smsInOutBoxDetailRepository.GetListForManyToMany(entityType, entityId, resourceCounter, 100).ToList();
                // Keeps only successfully sent rows whose Delivery is neither TedadJadid nor
                // DeliveryFromBatch. Only these are sent to the provider.
                var batchItems =
                    pageRows
                        .Where(x => x.Delivery != (int)SimCardSmsDelivery.TedadJadid && x.Delivery != (int)SimCardSmsDelivery.DeliveryFromBatch
                            && x.SendStatus == SMSSendStatus.Success)
                        .ToList();

                var simCardSetting = _settingRepository.GetSimCardSetting(smsOwnerParentId);

                // سیگنال
                var simCardUsername = simCardSetting.SignalUser;
                var simCardPassword = simCardSetting.SignalPassword;

                // Signal credentials are the default. Candoo or ArianTell senders replace both
                // username and password.
                if (simCardSmsOwner == SimCardSmsProvider.Candoo)
                {
                    // کاندویی
                    simCardUsername = simCardSetting.CandooUser;
                    simCardPassword = simCardSetting.CandooPassword;
                }
                else if (simCardSmsOwner == SimCardSmsProvider.ArianTell)
                {
                    // آرین تل
                    simCardUsername = simCardSetting.ArianTellUser;
                    simCardPassword = simCardSetting.ArianTellPassword;
                }



                // Driven by the unfiltered rows, so a set whose rows are all filtered out does not
                // end the walk early. It only skips the provider call.
                while (pageRows.Any())
                {
                    // Zero length when every row of the set was filtered out. The guard then skips
                    // straight to the next set.
                    var refItems = new RefItem[batchItems.Count];

                    if (refItems.Length > 0)
                    {
                        int refListCount = 0;
                        foreach (var item in batchItems)
                        {
                            refItems[refListCount].Number = item.Number;
                            refItems[refListCount].RefId = item.RefId;
                            refItems[refListCount].SimCardDelivery = (SimCardSmsDelivery)item.Delivery;
                            refListCount++;
                        }

                        var infos = new SmsInfo()
                        {
                            RefItems = refItems,
                            vNumber = lineNumber,
                            SMSRoute = SMSRoutes.MagfaSimCard_P2P,
                            SmsOutboxSimCardSmsProvider = simCardSmsOwner
                        };

                        // The provider is asked only when the repository reports an undelivered
                        // item among these RefItems.
                        if (_smsInOutBoxRepository.ExistNotDeliveredInBatch(refItems, (int)SimCardSmsProvider.Candoo, SMSRoutes.MagfaSimCard_P2P))
                        {
                            var arrayList = Helper.GetSimCardSmsStatus(infos, simCardUsername, simCardPassword, simcardApiUrl, isSwap);

                            if (arrayList.Count > 0)
                            {
                                var batchList = new List<BatchDeliveryModel>();
                                foreach (var detail in batchItems)
                                {
                                    // Provider results are matched by receiver number. A stored
                                    // number starting with "9" gets a leading zero, so
                                    // "9121234567" is looked up as "09121234567".
                                    var searchNumber = detail.Number.StartsWith("9") ? "0" + detail.Number : detail.Number;
                                    // Takes the first result with that number. Several rows sent
                                    // to the same number in one set all receive that one status.
                                    var batchDetail = arrayList.ToArray().FirstOrDefault(x => ((ClsStatus.STC_SMSStatus)x).ReceiveNumber == searchNumber) as ClsStatus.STC_SMSStatus;
                                    if (batchDetail != null)
                                    {
                                        // The provider's status text is converted with ToInt(0)
                                        // before it is stored.
                                        var deliveryStatus = batchDetail.DeliveryStatus.ToInt(0);
                                        batchList.Add(new BatchDeliveryModel()
                                        {
                                            Id = detail.ID,
                                            DeliveryStatus = deliveryStatus
                                        });
                                    }
                                }

                                // Only rows that found a matching result are updated.
                                _smsInOutBoxDetailRepository.UpdateBatchDelivery(batchList);
                            }
                        }
                    }

                    resourceCounter++;
                    // Both the raw rows and the filtered list are rebuilt from the next set.
                    pageRows = _smsInOutBoxDetailRepository.GetListForManyToMany(entityType, entityId, resourceCounter, 100).ToList();
                    batchItems =
                         pageRows
                             .Where(x => x.Delivery != (int)SimCardSmsDelivery.TedadJadid && x.Delivery != (int)SimCardSmsDelivery.DeliveryFromBatch
                            && x.SendStatus == SMSSendStatus.Success)
                             .ToList();
                }

                // آغاز فرایند استرداد

                bool isSmsRefundable;
                // Unlike the RPG path, the refund flag is set without first checking whether the
                // report is complete. The value it returns decides whether a refund runs.
                if (entityType == EntityType.CorrespondingSend)
                {
                    isSmsRefundable = _correspondingSendRepository.SetRefundProcess(entityId, true);
                }
                else if (entityType == EntityType.IntelligentSend)
                {
                    isSmsRefundable = _intelligentSendRepository.SetRefundProcess(entityId, true);
                }
                else
                {
                    throw new Exception("فراخوانی اشتباه بروز رسانی وضعیت تحویل جی اس ام ارسال چند به چند");
                }

                // Refunds under the SIM-card delivery-report cost type for the original creator
                // and line.
                if (isSmsRefundable)
                    DoRefundFaildManyToManySmsCost(entityType, entityId, parentId, TariffPriceRefundCostType.SimCardSmsDeliveryReportWithOutLineMaster ,lineNumber);
                
            }
            catch (Exception exception)
            {
                // Each entity type repeats the same handling: refund if the report is complete,
                // else retry on a transaction error, then log.
                if (entityType == EntityType.CorrespondingSend)
                {
                    if (_correspondingSendRepository.DeliveryReportIsDone(entityId))
                    {
                        if (_correspondingSendRepository.SetRefundProcess(entityId, true))
                            DoRefundFaildManyToManySmsCost(entityType, entityId, parentId, TariffPriceRefundCostType.SimCardSmsDeliveryReportWithOutLineMaster, lineNumber);
                    }
                    else if (CommonHelper.GetExceptionErrorMessage(exception).Contains("Transaction (Process ID"))
                    {
                        // The retry runs without the swap option, so it uses its default false.
                        SimCardManyToManyPrepareDeliveryReport(entityType, entityId, out errorMessage);
                    }

                    $"خطا در گزارش تحویل {CommonHelper.GetSmsRoute(lineNumber).GetDescription()} {entityType.GetDescription()} با کد پیگیری {entityId} : {DateTime.Now.ToPersianString("dddd d MMMM yy 'ساعت' HH:mm")}"
                        .Log();
                }
                else if (entityType == EntityType.IntelligentSend)
                {
                    if (_intelligentSendRepository.DeliveryReportIsDone(entityId))
                    {
                        if (_intelligentSendRepository.SetRefundProcess(entityId, true))
                            DoRefundFaildManyToManySmsCost(entityType, entityId, parentId, TariffPriceRefundCostType.SimCardSmsDeliveryReportWithOutLineMaster, lineNumber);
                    }
                    else if (CommonHelper.GetExceptionErrorMessage(exception).Contains("Transaction (Process ID"))
                    {
                        SimCardManyToManyPrepareDeliveryReport(entityType, entityId, out errorMessage);
                    }

                    $"خطا در گزارش تحویل {CommonHelper.GetSmsRoute(lineNumber).GetDescription()} {entityType.GetDescription()} با کد پیگیری {entityId} : {DateTime.Now.ToPersianString("dddd d MMMM yy 'ساعت' HH:mm")}"
                        .Log();
                }
            }

            // Also returned after a caught exception, so callers see only the earlier checks as
            // failures.
            return true;
        }

        /// <summary>
        /// بروز رسانی جی اس ام ارسالی های شرکت ها
        /// </summary>
        public bool CandooManyToManyPrepareDeliveryReport(EntityType entityType, int entityId, out string errorMessage)
        {
            // Same walk, checks and refund as the SIM-card method, but for Candoo switch sends.
            // Only top parent 2201 is accepted, and its CandooC2 credentials are used.
            errorMessage = string.Empty;
            int resourceCounter = 1;
            DateTime? actionDateTime;
            int sendCount;
            int userId;
            string lineNumber;
            SimCardSmsProvider simCardSmsOwner;
            if (entityType == EntityType.CorrespondingSend)
            {
                var correspondingSend = _correspondingSendRepository.GetByID(entityId);
                actionDateTime = correspondingSend.ActionDateTime;
                sendCount = correspondingSend.Count;
                userId = correspondingSend.Users_ID_Creator;
                lineNumber = correspondingSend.SenderLine.Number;
                simCardSmsOwner = correspondingSend.SimCardDeviceSender ?? SimCardSmsProvider.Unknown;
            }
            else if (entityType == EntityType.IntelligentSend)
            {
                var intelligentSend = _intelligentSendRepository.GetByID(entityId);
                actionDateTime = intelligentSend.ActionDateTime;
                sendCount = intelligentSend.Count;
                userId = intelligentSend.Users_ID_Creator;
                lineNumber = intelligentSend.SenderLine.Number;
                simCardSmsOwner = intelligentSend.SimCardDeviceSender ?? SimCardSmsProvider.Unknown;
            }
            else
            {
                throw new Exception("فراخوانی اشتباه بروز رسانی وضعیت تحویل جی اس ام ارسال چند به چند");
            }

            // Same six-days-back midnight cutoff as the SIM-card method.
            if (actionDateTime < DateTime.Now.AddDays(-6).Date)
            {
                errorMessage =
                    "به علت اینکه مهلت یک هفته ای گرفتن گزارش پایان یافته است، امکان گرفتن گزارش تحویل  وجود ندارد";
                return false;
            }

            // Same waiting rules follow: one hour for 1001 to 10000 messages, two hours above
            // 10000, and at least one minute for all.
            var deffTime = (DateTime.Now - actionDateTime.GetValueOrDefault()).TotalMinutes;

            if (sendCount > 1000 && sendCount <= 10000 && deffTime < 60)
            {
                errorMessage = "برای گرفتن گزارش تحویل یک ساعت بعد از ارسال اقدام نمایید";
                return false;
            }
            if (sendCount > 10000 && deffTime < 120)
            {
                errorMessage = "برای گرفتن گزارش تحویل دو ساعت بعد از ارسال اقدام نمایید";
                return false;
            }
            if (Math.Abs(deffTime) < 1)
            {
                errorMessage = "برای گرفتن گزارش تحویل حداقل یک دقیقه بعد از ارسال اقدام نمایید";
                return false;
            }

            var parentId = _userRepository.GetTopParent(userId);
            int smsOwnerParentId;
            string simcardApiUrl;
            // Only top parent 2201 is allowed. It gets the Candoo settings and its API URL; every
            // other parent returns false with a logged note.
            if (parentId == 2201)
            {
                smsOwnerParentId = 2201;
                simcardApiUrl = Helper.ElvaTecSimcardApiUrl;
            }
            else
            {
                errorMessage =
                    "بروز مشکل در گرفتن گزارش تحویل لطفا با پشتیانی تماس بگیرید";
                QuickLog.Log($"صاحب تنظیمات مگفا مشخص نشده است {DateTime.Now.ToPersianString("dddd d MMMM yy 'ساعت' HH:mm")}");
                return false;
            }

            try
            {
                var pageRows = _smsInOutBoxDetailRepository.GetListForManyToMany(entityType, entityId, resourceCounter, 100).ToList();
                var batchItems =
                    pageRows
                        .Where(x => x.Delivery != (int)SimCardSmsDelivery.TedadJadid && x.Delivery != (int)SimCardSmsDelivery.DeliveryFromBatch
                            && x.SendStatus == SMSSendStatus.Success)
                        .ToList();

                // Credentials come from the Candoo settings, not the SIM-card settings, regardless
                // of which provider is stored on the send.
                var simCardSetting = _settingRepository.GetCandooSetting(smsOwnerParentId);

                // سویچ کاندویی
                var simCardUsername = simCardSetting.CandooC2User;
                var simCardPassword = simCardSetting.CandooC2Password;

                // As in the SIM-card method, the walk ends on the first empty set of unfiltered
                // rows.
                while (pageRows.Any())
                {
                    var refItems = new RefItem[batchItems.Count];

                    if (refItems.Length > 0)
                    {
                        var refListCount = 0;
                        foreach (var item in batchItems)
                        {
                            refItems[refListCount].Number = item.Number;
                            refItems[refListCount].RefId = item.RefId;
                            // Stored Delivery values are read here as Candoo delivery codes, while
                            // the filter above still uses the SIM-card enum values.
                            refItems[refListCount].CandooSmsDelivery = (CandooSmsDelivery)item.Delivery;
                            refListCount++;
                        }

                         // The route comes from the line number and is used both in the request
                         // and in the undelivered-items check.
                         var smsLine = CommonHelper.GetSmsRoute(lineNumber);

                        var infos = new SmsInfo()
                        {
                            RefItems = refItems,
                            vNumber = lineNumber,
                            SMSRoute = smsLine,
                            SmsOutboxSimCardSmsProvider = simCardSmsOwner
                        };

                        if (_smsInOutBoxRepository.ExistNotDeliveredInBatch(refItems, (int)SimCardSmsProvider.Candoo, smsLine))
                        {
                            // Swap is always false on this path.
                            var arrayList = Helper.GetCandooSmsStatus(infos, simCardUsername, simCardPassword, simcardApiUrl, false);

                            if (arrayList.Count > 0)
                            {
                                var batchList = new List<BatchDeliveryModel>();
                                foreach (var detail in batchItems)
                                {
                                    // Same leading-zero normalisation and first-match rule as the
                                    // SIM-card path.
                                    var searchNumber = detail.Number.StartsWith("9") ? "0" + detail.Number : detail.Number;
                                    var batchDetail = arrayList.ToArray().FirstOrDefault(x => ((ClsStatus.STC_SMSStatus)x).ReceiveNumber == searchNumber) as ClsStatus.STC_SMSStatus;
                                    if (batchDetail != null)
                                    {
                                        var deliveryStatus = batchDetail.DeliveryStatus.ToInt(0);
                                        batchList.Add(new BatchDeliveryModel()
                                        {
                                            Id = detail.ID,
                                            DeliveryStatus = deliveryStatus
                                        });
                                    }
                                }

                                _smsInOutBoxDetailRepository.UpdateBatchDelivery(batchList);
                            }
                        }
                    }

                    resourceCounter++;
                    pageRows = _smsInOutBoxDetailRepository.GetListForManyToMany(entityType, entityId, resourceCounter, 100).ToList();
                    batchItems =
                        pageRows
                            .Where(x => x.Delivery != (int)SimCardSmsDelivery.TedadJadid && x.Delivery != (int)SimCardSmsDelivery.DeliveryFromBatch
                            && x.SendStatus == SMSSendStatus.Success)
                            .ToList();
                }

                // آغاز فرایند استرداد
                bool isSmsRefundable;
                // The refund flag's return value decides whether the refund runs, as in the
                // SIM-card method.
                if (entityType == EntityType.CorrespondingSend)
                {
                    isSmsRefundable = _correspondingSendRepository.SetRefundProcess(entityId, true);
                }
                else if (entityType == EntityType.IntelligentSend)
                {
                    isSmsRefundable = _intelligentSendRepository.SetRefundProcess(entityId, true);
                }
                else
                {
                    throw new Exception("فراخوانی اشتباه بروز رسانی وضعیت تحویل جی اس ام ارسال چند به چند");
                }

                if (isSmsRefundable)
                    DoRefundFaildManyToManySmsCost(entityType, entityId, userId, TariffPriceRefundCostType.SimCardSmsDeliveryReportWithOutLineMaster, lineNumber);
                
            }
            catch (Exception exception)
            {
                // Failures are handled per entity type: refund when complete, otherwise retry on a
                // transaction error text, and always log.
                if (entityType == EntityType.CorrespondingSend)
                {
                    if (_correspondingSendRepository.DeliveryReportIsDone(entityId))
                    {
                        if (_correspondingSendRepository.SetRefundProcess(entityId, true))
                             DoRefundFaildManyToManySmsCost(entityType, entityId, userId, TariffPriceRefundCostType.SimCardSmsDeliveryReportWithOutLineMaster, lineNumber);
                    }
                    else if (CommonHelper.GetExceptionErrorMessage(exception).Contains("Transaction (Process ID"))
                    {
                        // The retry calls the SIM-card method with the same entity, so the retry
                        // uses SIM-card settings and provider selection.
                        SimCardManyToManyPrepareDeliveryReport(entityType, entityId, out errorMessage);
                    }

                    $"خطا در گزارش تحویل {CommonHelper.GetSmsRoute(lineNumber).GetDescription()} {entityType.GetDescription()} با کد پیگیری {entityId} : {DateTime.Now.ToPersianString("dddd d MMMM yy 'ساعت' HH:mm")}"
                        .Log();
                }
                else if (entityType == EntityType.IntelligentSend)
                {
                    if (_intelligentSendRepository.DeliveryReportIsDone(entityId))
                    {
                        if (_intelligentSendRepository.SetRefundProcess(entityId, true))
                                DoRefundFaildManyToManySmsCost(entityType, entityId, userId, TariffPriceRefundCostType.SimCardSmsDeliveryReportWithOutLineMaster, lineNumber);
                    }
                    else if (CommonHelper.GetExceptionErrorMessage(exception).Contains("Transaction (Process ID"))
                    {
                        SimCardManyToManyPrepareDeliveryReport(entityType, entityId, out errorMessage);
                    }

                    $"خطا در گزارش تحویل {CommonHelper.GetSmsRoute(lineNumber).GetDescription()} {entityType.GetDescription()} با کد پیگیری {entityId} : {DateTime.Now.ToPersianString("dddd d MMMM yy 'ساعت' HH:mm")}"
                        .Log();
                }
            }

            // Returned after success and after a caught exception alike.
            return true;
        }
        #endregion

       

    }
}
