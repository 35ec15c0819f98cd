/*
 * Fetches per-recipient delivery statuses for a finished send from one of two SMS gateways and
 * writes them to the send's detail rows, then starts the refund of failed messages. Each method
 * first checks the send's age and size. It resolves the sender's top parent account to pick
 * gateway credentials, then walks the detail rows page by page. For each page it builds a RefItem
 * array, asks the repository whether any item is still undelivered, calls the gateway helper,
 * matches statuses by receive number and saves them in one batch. On an exception, a deadlock
 * message makes the method call itself again from the start.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Remoting.Metadata.W3cXsd2001;
using System.Threading;
using System.Web;
using Dapper;
using Newtonsoft.Json;
using Slack.Services;
using SMSPanel.ArianTellWebService;
using SMSPanel.Common;
using SMSPanel.Common.Enums;
using SMSPanel.Common.Extensions;
using SMSPanel.Domain.Abstract;
using SMSPanel.Domain.Concrete;
using SMSPanel.Domain.Enums;
using SMSPanel.Domain.Helpers;
using SMSPanel.Domain.Models;
using SMSPanel.Service.Abstract;

namespace SMSPanel.Service.Concrete
{
    public partial class SmsInOutBoxService : ISmsInOutBoxService
    {
        /// <summary>
        /// Works on a single-sender send. It returns false with a user message when a time or
        /// account check fails, and true once the paging and refund steps have run or the exception
        /// has been handled.
        /// </summary>
        public bool MagfaPrepareDeliveryReport(SMSInOutBox smsInOutBox, out string errorMessage)
        {
            errorMessage = string.Empty;
            var pages = 1;

            // The cutoff is midnight six days ago. For example, at 15:00 on day 10 the cutoff is
            // 00:00 on day 4, so a send made on day 3 is rejected. A null ActionDateTime makes
            // this comparison false, so that send is not rejected here.
            if (smsInOutBox.ActionDateTime < DateTime.Now.AddDays(-6).Date)
            {
                errorMessage = "به علت اینکه مهلت یک هفته ای گرفتن گزارش پایان یافته است، امکان گرفتن گزارش تحویل  وجود ندارد";
                return false;
            }

            // A null ActionDateTime becomes DateTime.MinValue, which gives a very large minute
            // count, so the wait checks below all pass.
            double allMinute = (DateTime.Now - smsInOutBox.ActionDateTime.GetValueOrDefault()).TotalMinutes;

            // Larger sends need a longer wait. Counts from 1001 to 10000 need 60 minutes, and
            // counts above 10000 need 120. Sends of 1000 or fewer have no tiered wait.
            if (smsInOutBox.Count > 1000 && smsInOutBox.Count <= 10000 && allMinute < 60)
            {
                errorMessage = "برای گرفتن گزارش تحویل یک ساعت بعد از ارسال اقدام نمایید";
                return false;
            }
            if (smsInOutBox.Count > 10000 && allMinute < 120)
            {
                errorMessage = "برای گرفتن گزارش تحویل دو ساعت بعد از ارسال اقدام نمایید";
                return false;
            }

            bool isOTPNumber = _userOTPLineRepository.IsOTPUserLineNumber(smsInOutBox.From, smsInOutBox.Users_ID_Creator);

            // The one-minute wait is skipped for OTP lines and for sends with a Count of exactly
            // 1. Math.Abs also rejects an ActionDateTime that lies less than a minute in the
            // future.
            if (Math.Abs(allMinute) < 1 && !isOTPNumber && smsInOutBox.Count != 1)
            {
                errorMessage = "برای گرفتن گزارش تحویل حداقل یک دقیقه بعد از ارسال اقدام نمایید";
                return false;
            }

            // Only two top-parent ids are accepted, and each maps to itself. Any other value ends
            // the call with a support message before any gateway work.
            var accountHolderId = _userRepository.GetTopParent(smsInOutBox.Users_ID_Creator);
            int ownerId;
            switch (accountHolderId)
            {
                case 2191:
                    ownerId = 2191;
                    break;
                case 2201:
                    ownerId = 2201;
                    break;
                default:
                    errorMessage = "بروز مشکل در گرفتن گزارش تحویل لطفا با پشتیانی تماس بگیرید";
                    return false;
            }

            try
            {
                // The first page holds 90 rows. Only rows whose send succeeded and whose Delivery
                // is one of the four listed codes are sent on for a status query. The same filter
                // is applied again at the bottom of the loop.
                var pageRows = _smsInOutBoxDetailRepository.List(smsInOutBox.ID, pages, 90).ToList();
                var all = pageRows.Where(x => (x.Delivery == -10 || x.Delivery == 0 || x.Delivery == -1 || x.Delivery == 8) && x.SendStatus == SMSSendStatus.Success).ToList();

                // Credentials come from the setting stored for the resolved owner id, not for the
                // creating user.
                var magfaSetting = _settingRepository.GetMagfaSetting(ownerId, true);
                string magfaUserName = magfaSetting.User;
                string magfaPassword = magfaSetting.Password;

                // The loop ends when the repository returns an empty page. A page whose rows were
                // all already resolved is skipped and paging continues.
                while (pageRows.Any())
                {
                    // The array is sized by the filtered rows, not by the whole page. When the
                    // array is empty, the gateway call is skipped, but the page counter still
                    // advances.
                    var refItems = new RefItem[all.Count];

                    if (refItems.Length > 0)
                    {
                        var i = 0;
                        foreach (var item in all)
                        {
                            refItems[i].Number = item.Number;
                            refItems[i].RefId = item.RefId;
                            refItems[i].MagfaDelivery = (MagfaSMSDelivery)item.Delivery;
                            i++;
                        }

                        var smsInfo = new SmsInfo
                        {
                            RefItems = refItems,
                            SMSRoute = SMSRoutes.Magfa
                        };

                        // The gateway is called only when the repository reports that some item in
                        // this batch is not yet delivered. Otherwise the page is passed over.
                        if (_smsInOutBoxRepository.ExistNotDeliveredInBatch(refItems, 7, SMSRoutes.Magfa))
                        {
                            ArrayList magfaSmsStatuses = Helper.GetMagfaSmsStatus(smsInfo, magfaUserName, magfaPassword);

                            if (magfaSmsStatuses.Count > 0)
                            {
                                var batch = new List<BatchDeliveryModel>();

                                foreach (var item in all)
                                {
                                    // Gateway receive numbers carry a leading zero, so a stored
                                    // number such as 912... is searched as 0912.... Numbers that
                                    // already start differently are used as they are.
                                    var searchNumber = item.Number.StartsWith("9") ? "0" + item.Number : item.Number;
                                    // The first status with an equal receive number wins. Rows
                                    // with no match keep their current Delivery value, and
                                    // duplicate numbers on a page all take the same status.
                                    var sms = magfaSmsStatuses.ToArray().FirstOrDefault(x => ((SMSPanel.Domain.Helpers.ClsStatus.STC_SMSStatus)x).ReceiveNumber == searchNumber) as SMSPanel.Domain.Helpers.ClsStatus.STC_SMSStatus;
                                    if (sms != null)
                                    {
                                        var statusValue = sms.DeliveryStatus.ToInt();

                                        batch.Add(new BatchDeliveryModel
                                        {
                                            Id = item.ID,
                                            DeliveryStatus = statusValue
                                        });
                                    }
                                }
                                    
                                // All matched statuses for the page are written in one call, which
                                // may be empty when nothing matched.
                                _smsInOutBoxDetailRepository.UpdateBatchDelivery(batch);
                            }
                        }
                    }

                    pages++;
                    // Paging goes by page number over the whole send, so the loop ends only when
                    // the repository returns no rows at all.
                    pageRows = _smsInOutBoxDetailRepository.List(smsInOutBox.ID, pages, 90).ToList();
                    all = pageRows.Where(x => (x.Delivery == -10 || x.Delivery == 0 || x.Delivery == -1 || x.Delivery == 8) && x.SendStatus == SMSSendStatus.Success).ToList();
                }

                // The refund runs only when SetRefundProcess reports true for this send.
                if (_smsInOutBoxRepository.SetRefundProcess(smsInOutBox.ID, true))
                {
                    DoRefundFaildSmsCost(smsInOutBox);
                }

                // Clears the pending report request once paging and refund handling are finished.
                _smsInOutBoxRepository.SetDeliveryReportRequest(smsInOutBox.ID, false);
            }
            catch (Exception ex)
            {
                // If the report already counts as done, the refund and request-clearing steps are
                // finished even though paging failed.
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
                    // SQL Server puts this text at the start of deadlock-victim errors. Only then
                    // is the whole method run again, from the time checks and page 1, and the
                    // error message comes from that retry. Other exceptions end here without a
                    // message.
                    if (ex.GetExceptionErrorMessage().Contains("Transaction (Process ID"))
                    {
                        MagfaPrepareDeliveryReport(smsInOutBox, out errorMessage);
                    }
                }
            }
            
            // Reached after normal completion and after every catch branch, so true does not mean
            // that every page was updated.
            return true;
        }

        /// <summary>
        /// The same flow, for a corresponding or intelligent many-to-many send identified by entity
        /// type and id. Time, count, creator and sender number come from that entity. Rows are
        /// listed and checked through the many-to-many repository methods.
        /// </summary>
        public bool MagfaManyToManyPrepareDeliveryReport(EntityType entityType, int entityId, out string errorMessage)
        {
            errorMessage = string.Empty;
            var pages = 1;

            int count;
            int ownerUserId;
            DateTime? actionDateTime;
            string senderNumber;
            if (entityType == EntityType.CorrespondingSend)
            {
                var item = _correspondingSendRepository.GetByID(entityId);
                actionDateTime = item.ActionDateTime;
                count = item.Count;
                ownerUserId = item.Users_ID_Creator;
                senderNumber = item.SenderLine.Number;
            }
            else if (entityType == EntityType.IntelligentSend)
            {
                var item = _intelligentSendRepository.GetByID(entityId);
                actionDateTime = item.ActionDateTime;
                count = item.Count;
                ownerUserId = item.Users_ID_Creator;
                senderNumber = item.SenderLine.Number;
            }
            else
            {
                // This throw sits outside the try block, so an unsupported entity type reaches the
                // caller instead of the catch below.
                throw new Exception("فراخوانی اشتباه بروز رسانی وضعیت تحویل 3000 ارسال چند به چند");
            }

            if (actionDateTime < DateTime.Now.AddDays(-6).Date)
            {
                errorMessage = "به علت اینکه مهلت یک هفته ای گرفتن گزارش پایان یافته است، امکان گرفتن گزارش تحویل  وجود ندارد";
                return false;
            }

            var allMinute = (DateTime.Now - actionDateTime.GetValueOrDefault()).TotalMinutes;

            if (count > 1000 && count <= 10000 && allMinute < 60)
            {
                errorMessage = "برای گرفتن گزارش تحویل یک ساعت بعد از ارسال اقدام نمایید";
                return false;
            }
            if (count > 10000 && allMinute < 120)
            {
                errorMessage = "برای گرفتن گزارش تحویل دو ساعت بعد از ارسال اقدام نمایید";
                return false;
            }

            // There is no OTP or single-message exemption here. Every many-to-many send waits at
            // least one minute.
            if (Math.Abs(allMinute) < 1)
            {
                errorMessage = "برای گرفتن گزارش تحویل حداقل یک دقیقه بعد از ارسال اقدام نمایید";
                return false;
            }

            var accountHolderId = _userRepository.GetTopParent(ownerUserId);
            int ownerId;
            switch (accountHolderId)
            {
                case 2191:
                    ownerId = 2191;
                    break;
                case 2201:
                    ownerId = 2201;
                    break;
                default:
                    errorMessage = "بروز مشکل در گرفتن گزارش تحویل لطفا با پشتیانی تماس بگیرید";
                    return false;
            }

            try
            {
                // Rows are paged at 90 per page from the rows that belong to the entity. The same
                // four Delivery codes and the success filter apply.
                var pageRows = _smsInOutBoxDetailRepository.GetListForManyToMany(entityType, entityId, pages, 90).ToList();
                var all = pageRows.Where(x => (x.Delivery == -10 || x.Delivery == 0 || x.Delivery == -1 || x.Delivery == 8) && x.SendStatus == SMSSendStatus.Success).ToList();

                var magfaSetting = _settingRepository.GetMagfaSetting(ownerId, true);
                string magfaUserName = magfaSetting.User;
                string magfaPassword = magfaSetting.Password;

                while (pageRows.Any())
                {
                    var refItems = new RefItem[all.Count];

                    if (refItems.Length > 0)
                    {
                        var i = 0;
                        foreach (var item in all)
                        {
                            refItems[i].Number = item.Number;
                            refItems[i].RefId = item.RefId;
                            refItems[i].MagfaDelivery = (MagfaSMSDelivery)item.Delivery;
                            i++;
                        }

                        var smsInfo = new SmsInfo
                        {
                            RefItems = refItems,
                            SMSRoute = SMSRoutes.Magfa
                        };

                        // The undelivered check is scoped to the entity as well as to the batch of
                        // reference items.
                        if (_smsInOutBoxDetailRepository.ExistNotDeliveredInBatchForManyToManySend(entityType,entityId,refItems, 7, SMSRoutes.Magfa))
                        {
                            ArrayList magfaSmsStatuses = Helper.GetMagfaSmsStatus(smsInfo, magfaUserName, magfaPassword);

                            if (magfaSmsStatuses.Count > 0)
                            {
                                var batch = new List<BatchDeliveryModel>();

                                foreach (var item in all)
                                {
                                    var searchNumber = item.Number.StartsWith("9") ? "0" + item.Number : item.Number;
                                    var sms = magfaSmsStatuses.ToArray().FirstOrDefault(x => ((SMSPanel.Domain.Helpers.ClsStatus.STC_SMSStatus)x).ReceiveNumber == searchNumber) as SMSPanel.Domain.Helpers.ClsStatus.STC_SMSStatus;
                                    if (sms != null)
                                    {
                                        var statusValue = sms.DeliveryStatus.ToInt();

                                        batch.Add(new BatchDeliveryModel
                                        {
                                            Id = item.ID,
                                            DeliveryStatus = statusValue
                                        });
                                    }
                                }

                                _smsInOutBoxDetailRepository.UpdateBatchDelivery(batch);
                            }
                        }
                    }

                    pages++;
                    pageRows = _smsInOutBoxDetailRepository.GetListForManyToMany(entityType, entityId, pages, 90).ToList();
                    all = pageRows.Where(x => (x.Delivery == -10 || x.Delivery == 0 || x.Delivery == -1 || x.Delivery == 8) && x.SendStatus == SMSSendStatus.Success).ToList();
                }

                // The refund flag is set on the owning entity, not on an inbox row. The refund is
                // charged against the creator and sender number captured above.
                var processed = false;

                if (entityType == EntityType.CorrespondingSend)
                {
                    processed = _correspondingSendRepository.SetRefundProcess(entityId, true);
                }
                else if (entityType == EntityType.IntelligentSend)
                {
                    processed = _intelligentSendRepository.SetRefundProcess(entityId, true);
                }
                else
                {
                    throw new Exception("فراخوانی اشتباه بروز رسانی وضعیت تحویل 3000 ارسال چند به چند");
                }

                if (processed)
                {
                    DoRefundFaildManyToManySmsCost(entityType, entityId, ownerUserId, TariffPriceRefundCostType.NegativeZero, senderNumber);
                }
            }
            catch (Exception ex)
            {
                // The catch handling is repeated per entity type. A finished report completes the
                // refund; otherwise only a deadlock message triggers a full rerun.
                if (entityType == EntityType.CorrespondingSend)
                {
                    if (_correspondingSendRepository.DeliveryReportIsDone(entityId))
                    {
                        if (_correspondingSendRepository.SetRefundProcess(entityId, true))
                        {
                            DoRefundFaildManyToManySmsCost(entityType, entityId, ownerUserId, TariffPriceRefundCostType.NegativeZero, senderNumber);
                        }
                    }
                    else
                    {
                        if (ex.GetExceptionErrorMessage().Contains("Transaction (Process ID"))
                        {
                            MagfaManyToManyPrepareDeliveryReport(entityType, entityId, out errorMessage);
                        }
                    }
                }
                else if (entityType == EntityType.IntelligentSend)
                {
                    if (_intelligentSendRepository.DeliveryReportIsDone(entityId))
                    {
                        if (_intelligentSendRepository.SetRefundProcess(entityId, true))
                        {
                            DoRefundFaildManyToManySmsCost(entityType, entityId, ownerUserId, TariffPriceRefundCostType.NegativeZero, senderNumber);
                        }
                    }
                    else
                    {
                        if (ex.GetExceptionErrorMessage().Contains("Transaction (Process ID"))
                        {
                            MagfaManyToManyPrepareDeliveryReport(entityType, entityId, out errorMessage);
                        }
                    }
                }
            }

            // Returns true after the catch block too, as the single-sender method does.
            return true;
        }

        /// <summary>
        /// Report fetch for the second gateway. Unlike the first gateway, the refund runs before
        /// the status fetch when the send is not yet refunded and its report is already done, so
        /// the states are final. When emailAlarm is set, a completion mail follows.
        /// </summary>
        public bool AsanakPrepareDeliveryReport(SMSInOutBox smsInOutBox, bool emailAlarm, out string errorMessage)
        {
            errorMessage = string.Empty;
            var pages = 1;

            if (smsInOutBox.ActionDateTime < DateTime.Now.AddDays(-6).Date)
            {
                errorMessage = "به علت اینکه مهلت یک هفته ای گرفتن گزارش پایان یافته است، امکان گرفتن گزارش تحویل  وجود ندارد";
                return false;
            }

            double allMinute = (DateTime.Now - smsInOutBox.ActionDateTime.GetValueOrDefault()).TotalMinutes;

            if (smsInOutBox.Count > 1000 && smsInOutBox.Count <= 10000 && allMinute < 60)
            {
                errorMessage = "برای گرفتن گزارش تحویل یک ساعت بعد از ارسال اقدام نمایید";
                return false;
            }
            if (smsInOutBox.Count > 10000 && allMinute < 120)
            {
                errorMessage = "برای گرفتن گزارش تحویل دو ساعت بعد از ارسال اقدام نمایید";
                return false;
            }

            // The OTP lookup takes the sender line together with the creating user.
            bool isOTPNumber = _userOTPLineRepository.IsOTPUserLineNumber(smsInOutBox.From, smsInOutBox.Users_ID_Creator);

            // Here the one-minute wait is skipped for OTP lines and for sends whose Count is 0.
            if (Math.Abs(allMinute) < 1 && !isOTPNumber && smsInOutBox.Count != 0)
            {
                errorMessage = "برای گرفتن گزارش تحویل حداقل یک دقیقه بعد از ارسال اقدام نمایید";
                return false;
            }

            var refundIsDone = false;
            // This step only runs when the send is not yet marked refunded. refundIsDone becomes
            // true only if SetRefundProcess reports true, and it then stops the second refund
            // attempt after the loop.
            if (!smsInOutBox.RefundProcessed && _smsInOutBoxRepository.DeliveryReportIsDone(smsInOutBox.ID))
            {
                if (_smsInOutBoxRepository.SetRefundProcess(smsInOutBox.ID, true))
                {
                    refundIsDone = true;
                    DoRefundFaildSmsCost(smsInOutBox);
                }

                // The mail is sent only when this early refund actually ran.
                if (refundIsDone && emailAlarm)
                {
                    SendNotificationMailOnFixedLineDeliveryReportDone(smsInOutBox);
                }
            }

            var accountHolderId = _userRepository.GetTopParent(smsInOutBox.Users_ID_Creator);
            int ownerId;
            switch (accountHolderId)
            {
                case 2191:
                    ownerId = 2191;
                    break;
                case 2201:
                    ownerId = 2201;
                    break;
                default:
                    errorMessage = "بروز مشکل در گرفتن گزارش تحویل لطفا با پشتیانی تماس بگیرید";
                    return false;
            }

            try
            {
                // The repository returns the rows to query directly, 100 per page, so no in-memory
                // Delivery filter is applied. The loop ends when a page comes back empty.
                var all = _smsInOutBoxDetailRepository.GetAsanakBatcthForDelivery(smsInOutBox.ID, pages, 100).ToList();

                var asanakSetting = _settingRepository.GetAsanakSetting(ownerId, true);
                string asanakUserName = asanakSetting.User;
                string asanakPassword = asanakSetting.Password;

                while (all.Any())
                {
                    // Each page waits one second before its gateway call, so a send spanning 20
                    // pages takes at least 20 seconds.
                    Thread.Sleep(1000);
                    var refItems = new RefItem[all.Count];

                    if (refItems.Length > 0)
                    {
                        var i = 0;
                        foreach (var item in all)
                        {
                            refItems[i].Number = item.Number;
                            refItems[i].RefId = item.RefId;
                            // The stored Delivery code is cast to the second gateway's own
                            // delivery enum rather than the first gateway's.
                            refItems[i].AsanakSmsDelivery = (AsanakSmsDelivery)item.Delivery;
                            i++;
                        }

                        var smsInfo = new SmsInfo
                        {
                            RefItems = refItems,
                            SMSRoute = SMSRoutes.Asanak
                        };

                        if (_smsInOutBoxRepository.ExistNotDeliveredInBatch(refItems, 7, SMSRoutes.Asanak))
                        {
                            ArrayList asanakSmsStatuses = Helper.GetAsanakSmsStatus(smsInfo, asanakUserName, asanakPassword);

                            if (asanakSmsStatuses.Count > 0)
                            {
                                var batch = new List<BatchDeliveryModel>();

                                foreach (var item in all)
                                {
                                    var searchNumber = item.Number.StartsWith("9") ? "0" + item.Number : item.Number;
                                    var sms = asanakSmsStatuses.ToArray().FirstOrDefault(x => ((SMSPanel.Domain.Helpers.ClsStatus.STC_SMSStatus)x).ReceiveNumber == searchNumber) as SMSPanel.Domain.Helpers.ClsStatus.STC_SMSStatus;
                                    if (sms != null)
                                    {
                                        var statusValue = sms.DeliveryStatus.ToInt();

                                        batch.Add(new BatchDeliveryModel
                                        {
                                            Id = item.ID,
                                            DeliveryStatus = statusValue
                                        });
                                    }
                                }

                                _smsInOutBoxDetailRepository.UpdateBatchDelivery(batch);
                            }
                        }
                    }

                    pages++;

                    all = _smsInOutBoxDetailRepository.GetAsanakBatcthForDelivery(smsInOutBox.ID, pages, 100).ToList();
                }

                // When the early refund already ran, this block is skipped entirely, so the report
                // request is not cleared and no second mail is sent here.
                if (!refundIsDone)
                {
                    if (_smsInOutBoxRepository.SetRefundProcess(smsInOutBox.ID, true))
                    {
                        DoRefundFaildSmsCost(smsInOutBox);
                    }

                    // The request flag is cleared whether or not SetRefundProcess returned true. A
                    // mail follows only when emailAlarm is set.
                    _smsInOutBoxRepository.SetDeliveryReportRequest(smsInOutBox.ID, false);
                    if (emailAlarm)
                    {
                        SendNotificationMailOnFixedLineDeliveryReportDone(smsInOutBox);
                    }
                }
            }
            catch (Exception ex)
            {
                // A finished report triggers the refund here only if the early refund did not run.
                // This path sends no mail.
                if (!refundIsDone && _smsInOutBoxRepository.DeliveryReportIsDone(smsInOutBox.ID))
                {
                    if (_smsInOutBoxRepository.SetRefundProcess(smsInOutBox.ID, true))
                    {
                        DoRefundFaildSmsCost(smsInOutBox);
                    }

                    _smsInOutBoxRepository.SetDeliveryReportRequest(smsInOutBox.ID, false);
                }
                else
                {
                    if (ex.GetExceptionErrorMessage().Contains("Transaction (Process ID"))
                    {
                        // The rerun repeats every check, including the early refund step, and its
                        // message replaces errorMessage.
                        AsanakPrepareDeliveryReport(smsInOutBox, emailAlarm, out errorMessage);
                    }
                }
            }

            // True is returned on every path that reaches the end, including a swallowed
            // exception.
            return true;
        }
    }
}
