/*
 * Refreshes delivery statuses for many-to-many sends on the ArianTell route, builds per-operator
 * SmsInfo request objects from detail rows, emails a send's owner when its fixed-line delivery
 * report is done, and dispatches a many-to-many send to the operator chosen by route. Delivery
 * preparation loads the send entity, applies time-window checks, picks settings through the
 * creator's top parent, and pages through detail rows. For each page it sends reference IDs to the
 * operator status call, writes the reports back in batches, and then starts refund processing. The
 * send method copies entity data into the ref smsInfo, calls one operator sender per route, then
 * either applies the feedback or counts retries and refunds on error. All methods work through the
 * repositories held on the partial class.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SMSPanel.Service.Abstract;
using SMSPanel.Domain.Abstract;
using SMSPanel.Domain.Models;
using SMSPanel.Domain.Enums;
using SMSPanel.Common;
using SMSPanel.Common.Enums;
using SMSPanel.Common.Extensions;
using SMSPanel.Domain.Helpers;
using SMSPanel.Service.Enums;
using SMSPanel.Service.Models;
using SMSPanel.Domain.Entities;
using System.Diagnostics;
using System.Text;

namespace SMSPanel.Service.Concrete
{
    public partial class SmsInOutBoxService : ISmsInOutBoxService
    {
        #region Go To Sms Manager Deliveries functions

        /// <summary>
        /// Returns false with errorMessage set when the report is requested too late, too early, or
        /// for a creator whose top parent is not 2201. Otherwise it returns true. Unknown entity
        /// types throw before any check runs.
        /// </summary>
        public bool ArianTellManyToManyPrepareDeliveryReport(EntityType entityType, int entityId, out string errorMessage)
        {
            errorMessage = string.Empty;

            // Page number for the detail query. It starts at 1 and is advanced once per loop pass.
            int batchCount = 1;
            DateTime? actionDateTime;
            int fixedlineCount, userId;
            string operatorSenderNumber;
            SimCardSmsProvider? simCardDeviceSender;
            // Both branches read the same five values, so the code after this block does not
            // depend on which entity type was passed.
            if (entityType == EntityType.SmsTextCorrespondingSend)
            {
                var correspondingSend = _correspondingSendRepository.GetByID((int)entityId);
                actionDateTime = correspondingSend.ActionDateTime;
                fixedlineCount = correspondingSend.Count;
                userId = correspondingSend.Users_ID_Creator;
                operatorSenderNumber = correspondingSend.SenderLine.Number;
                simCardDeviceSender = correspondingSend.SimCardDeviceSender;
            }
            else if (entityType == EntityType.SmsTextIntelligentSend)
            {
                var intelligentSend = _intelligentSendRepository.GetByID((int)entityId);
                actionDateTime = intelligentSend.ActionDateTime;
                fixedlineCount = intelligentSend.Count;
                userId = intelligentSend.Users_ID_Creator;
                operatorSenderNumber = intelligentSend.SenderLine.Number;
                simCardDeviceSender = intelligentSend.SimCardDeviceSender;
            }
            else
            {
                throw new Exception("فراخوانی اشتباه بروز رسانی وضعیت تحویل جی اس ام ارسال چند به چند");
            }

            // The cutoff is midnight at the start of the previous day. Example: at 10:00 on day D
            // the cutoff is 00:00 on D-1, so a send at 05:00 on D-1 passes and one at 23:00 on D-2
            // is rejected. A null action time makes this lifted comparison false, so it passes
            // here.
            if (actionDateTime < DateTime.Now.AddDays(-1).Date)
            {
                errorMessage = "به علت اینکه مهلت یک هفته ای گرفتن گزارش پایان یافته است، امکان گرفتن گزارش تحویل  وجود ندارد";
                return false;
            }

            // GetValueOrDefault turns a null action time into DateTime.MinValue, which gives a
            // very large span. A future action time gives a negative span.
            var timeSpanFromSendInMinutes = (DateTime.Now - actionDateTime.GetValueOrDefault()).TotalMinutes;
            // The wait depends on size. Sends of 1001 to 10000 numbers need 60 minutes and larger
            // sends need 120; smaller sends need only the one-minute check below. Example: 5000
            // numbers sent 45 minutes ago is rejected, as is 20000 numbers sent 90 minutes ago.
            if (fixedlineCount > 1000 && fixedlineCount <= 10000 && timeSpanFromSendInMinutes < 60)
            {
                errorMessage = "برای گرفتن گزارش تحویل یک ساعت بعد از ارسال اقدام نمایید";
                return false;
            }
            if (fixedlineCount > 10000 && timeSpanFromSendInMinutes < 120)
            {
                errorMessage = "برای گرفتن گزارش تحویل دو ساعت بعد از ارسال اقدام نمایید";
                return false;
            }
            // Math.Abs makes this also reject action times less than one minute in the future.
            if (Math.Abs(timeSpanFromSendInMinutes) < 1)
            {
                errorMessage = "برای گرفتن گزارش تحویل حداقل یک دقیقه بعد از ارسال اقدام نمایید";
                return false;
            }

            int smsOperatorSenderOwnerId;
            string smsOperatorSenderLogPath;

            // Only a top parent value of 2201 continues. Any other value returns false with the
            // general support message in errorMessage.
            var topParentUserType = _userRepository.GetTopParent(userId);
            if (topParentUserType == 2201/*Arian*/)
            {
                // This owner ID selects the ArianTell settings row loaded inside the try block.
                smsOperatorSenderOwnerId = 2201;
                smsOperatorSenderLogPath = Helper.WebOneSimcardApiUrl;
            }
            else
            {
                errorMessage = "بروز مشکل در گرفتن گزارش تحویل لطفا با پشتیانی تماس بگیرید";

                string exceptionCommonErrorMessage = "صاحب تنظیمات مگفا مشخص نشده است ";
                string exceptionMessageForDeveloper = exceptionCommonErrorMessage + DateTime.Now.ToPersianString("dddd d MMMM yy 'ساعت' HH:mm");
                return false;
            }
            try
            {
                // Pages are 1-based and hold 1000 rows, and the filter is applied after paging. A
                // page can therefore come back empty while later pages still hold rows, so the
                // loop stops at the first empty unfiltered page. Rows with RefId -8, -24 or -12 are
                // skipped on the first page only, because the refetch below leaves out those three
                // conditions.
                var pageRows = _smsInOutBoxDetailRepository.GetListForManyToMany(entityType, entityId, batchCount, 1000).ToList();
                var smsInOutBoxDetails = pageRows
                    .Where(x => x.Delivery != (int)ArianTellSmsDelivery.Delivered
                                && x.Delivery != (int)ArianTellSmsDelivery.UnDelivered
                                && x.RefId != "-8"
                                && x.RefId != "-24"
                                && x.RefId != "-12"
                                && x.SendStatus == SMSSendStatus.Sent
                                ).ToList();

                // The panel credentials are read once and reused for every page's status request.
                var arianTellSetting = _settingRepository.GetArianTellSetting(smsOperatorSenderOwnerId, true);
                string arianTellSettingUserPanel = arianTellSetting.ArianTellUser;
                string arianTellSettingPasswPanel = arianTellSetting.ArianTellPassword;

                // The loop ends at the first page number for which the repository returns no rows
                // at all, whatever the filter keeps.
                while (pageRows.Any())
                {
                    var smsInOutBoxDetailDeliveryModels = new List<SMSInOutBoxDetailDeliveryModel>();
                    // One RefItem is made per filtered row. Number and RefId are written in place
                    // on each array element, and the row ID goes at the same index in a parallel
                    // array, so index i in both arrays refers to one detail row.
                    var smsInfos = new RefItem[smsInOutBoxDetails.Count];
                    // A page whose rows were all filtered out skips the operator call but still
                    // advances to the next page.
                    if (smsInfos.Length > 0)
                    {
                        var i = 0;
                        var smsInOutBoxDetailIds = new long[smsInfos.Length];
                        foreach (var smsInOutBoxDetail in smsInOutBoxDetails)
                        {

                            smsInfos[i].Number = smsInOutBoxDetail.Number;
                            smsInfos[i].RefId = smsInOutBoxDetail.RefId;
                            smsInOutBoxDetailIds[i] = smsInOutBoxDetail.ID;
                            i++;

                        }
                        // The route comes from the sender line number and is used only to scope
                        // the not-delivered check below.
                        var route = operatorSenderNumber.GetSmsRoute();
                        var smsInfo = new SmsInfo
                        {
                            RefItems = smsInfos,
                            Ids = smsInOutBoxDetailIds
                        };
                        // The operator is asked for statuses only when the repository reports a
                        // not-delivered item in this batch for the Sent status on this route.
                        // Otherwise the page is skipped.
                        if (_smsInOutBoxRepository.ExistNotDeliveredInBatch(smsInfos, (int)SMSStatus.Sent, route))
                        {
                            // An empty report list leaves the database untouched. A non-empty one
                            // is written in a single batch update.
                            var arianTellDeliveryReports = Helper.GetArianTellSmsStatus(smsInfo, arianTellSettingUserPanel, arianTellSettingPasswPanel);
                            if (arianTellDeliveryReports.Count > 0)
                            {
                                _smsInOutBoxDetailRepository.UpdateBatchDelivery(arianTellDeliveryReports);
                            }
                        }
                    }
                    batchCount++;
                    pageRows = _smsInOutBoxDetailRepository.GetListForManyToMany(entityType, entityId, batchCount, 1000).ToList();
                    smsInOutBoxDetails = pageRows
                                            .Where(x => x.Delivery != (int)ArianTellSmsDelivery.Delivered
                                                && x.Delivery != (int)ArianTellSmsDelivery.UnDelivered
                                                && x.SendStatus == SMSSendStatus.Sent
                                            ).ToList();
                }
                // Once all pages are done, the refund flag is set on the entity. The refund of
                // failed cost runs only when that call returns true.
                var isRefundProcess = false;
                if (entityType == EntityType.SmsTextCorrespondingSend)
                {
                    isRefundProcess = _correspondingSendRepository.SetRefundProcess(entityId, true);
                }
                else if (entityType == EntityType.SmsTextIntelligentSend)
                {
                    isRefundProcess = _intelligentSendRepository.SetRefundProcess(entityId, true);
                }
                else
                {
                    throw new Exception("فراخوانی اشتباه بروز رسانی وضعیت تحویل جی اس ام ارسال چند به چند");
                }
                if (isRefundProcess)
                {
                    DoRefundFaildManyToManySmsCost(entityType, entityId, userId, TariffPriceRefundCostType.NotSpecified, operatorSenderNumber);
                }
            }
            catch (Exception exception)
            {
                // Any exception from paging or refunding lands here. If the repository says the
                // delivery report is already done, the same refund step as the normal path runs.
                if (entityType == EntityType.SmsTextCorrespondingSend)
                {
                    if (_correspondingSendRepository.DeliveryReportIsDone(entityId))
                    {
                        var isRefundProcess = _correspondingSendRepository.SetRefundProcess(entityId, true);
                        if (isRefundProcess)
                        {
                            DoRefundFaildManyToManySmsCost(entityType, entityId, userId, TariffPriceRefundCostType.NotSpecified, operatorSenderNumber);
                        }
                    }
                    else if (exception.GetExceptionErrorMessage().Contains("Transaction (Process ID"))
                    {
                        ArianTellManyToManyPrepareDeliveryReport(entityType, entityId, out errorMessage);
                    }
                    // The placeholders are reordered so the log line reads route description,
                    // entity type description, entity ID, then the Persian timestamp. Log is
                    // called on the formatted string itself, whichever branch ran above.
                    string.Format("خطا در گزارش تحویل {3} {0} با کد پیگیری {1} : {2}", entityType.GetDescription(), entityId, DateTime.Now.ToPersianString("dddd d MMMM yy 'ساعت' HH:mm"), (operatorSenderNumber.GetSmsRoute()).GetDescription()).Log();
                }
                else if (entityType == EntityType.SmsTextIntelligentSend)
                {

                    // Mirrors the corresponding-send branch, but reads the done flag and sets the
                    // refund flag through the intelligent-send repository.
                    if (_intelligentSendRepository.DeliveryReportIsDone(entityId))
                    {
                        var isRefundProcess = _intelligentSendRepository.SetRefundProcess(entityId, true);
                        if (isRefundProcess)
                        {
                            DoRefundFaildManyToManySmsCost(entityType, entityId, userId, TariffPriceRefundCostType.NotSpecified, operatorSenderNumber);
                        }
                    }
                    else if (exception.GetExceptionErrorMessage().Contains("Transaction (Process ID"))
                    {
                        ArianTellManyToManyPrepareDeliveryReport(entityType, entityId, out errorMessage);
                    }
                    string.Format("خطا در گزارش تحویل {3} {0} با کد پیگیری {1} : {2}", entityType.GetDescription(), entityId, DateTime.Now.ToPersianString("dddd d MMMM yy 'ساعت' HH:mm"), (operatorSenderNumber.GetSmsRoute()).GetDescription()).Log();
                }
            }
            // The method reaches true after any handled exception, which is logged, so true does
            // not mean every page was refreshed.
            return true;
        }

        /// <summary>
        /// Uses only the first row's RefId, prefixed with "+", as the batch ID; for example, RefId
        /// "123" gives vBatchId "+123". Returns null when the sequence is empty.
        /// </summary>
        public SmsInfo GetRahyabSmsInfo(IEnumerable<SMSInOutBoxDetail> smsInOutBoxDetails)
        {
            SmsInfo result = null;
            var firstSmsInOutBoxDetail = smsInOutBoxDetails.FirstOrDefault();
            if (firstSmsInOutBoxDetail != null)
            {
                result = new SmsInfo
                {
                    vBatchId = "+" + firstSmsInOutBoxDetail.RefId,
                    SMSRoute = SMSRoutes.Rahyab
                };
            }
            return result;
        }

        public SmsInfo GetMagfaSmsInfo(IEnumerable<SMSInOutBoxDetail> smsInOutBoxDetails)
        {
            // Reuses the input when it is already an IList so the sequence is not enumerated
            // twice. Otherwise the input is copied into a list.
            var smsInOutBoxDetailsList = smsInOutBoxDetails as IList<SMSInOutBoxDetail> ?? smsInOutBoxDetails.ToList();
            // An empty input gives an empty RefItems array rather than null, unlike the Rahyab and
            // SLS builders.
            var refItems = new RefItem[smsInOutBoxDetailsList.Count()];
            var i = 0;
            foreach (var smsInOutBoxDetail in smsInOutBoxDetailsList)
            {
                refItems[i].Number = smsInOutBoxDetail.Number;
                refItems[i].RefId = smsInOutBoxDetail.RefId;
                i++;
            }
            return new SmsInfo
            {
                SMSRoute = SMSRoutes.Magfa,
                RefItems = refItems
            };
        }

        /// <summary>
        /// Same as the Rahyab builder but without the "+" prefix. The whole sequence is
        /// materialised before the first row is taken, and null is returned when it is empty.
        /// </summary>
        public SmsInfo GetSlsSmsInfo(IEnumerable<SMSInOutBoxDetail> smsInOutBoxDetails)
        {
            SmsInfo result = null;
            var firstSmsInOutBoxDetail = smsInOutBoxDetails.ToList().FirstOrDefault();
            if (firstSmsInOutBoxDetail != null)
            {
                result = new SmsInfo
                {
                    vBatchId = firstSmsInOutBoxDetail.RefId,
                    SMSRoute = SMSRoutes.SLS
                };
            }
            return result;
        }

        /// <summary>
        /// Same shape as the Magfa builder, except the input is always copied to a new list. Empty
        /// input yields an empty array.
        /// </summary>
        public SmsInfo GetAsanakSmsInfo(IEnumerable<SMSInOutBoxDetail> smsInOutBoxDetails)
        {
            var smsInOutBoxDetailsList = smsInOutBoxDetails.ToList();
            var refItems = new RefItem[smsInOutBoxDetailsList.Count()];
            var i = 0;
            foreach (var smsInOutBoxDetail in smsInOutBoxDetailsList)
            {
                refItems[i].Number = smsInOutBoxDetail.Number;
                refItems[i].RefId = smsInOutBoxDetail.RefId;
                i++;
            }
            return new SmsInfo
            {
                SMSRoute = SMSRoutes.Asanak,
                RefItems = refItems
            };
        }

        /// <summary>
        /// The body lists title, tracking ID, sender line and number count, each on its own line,
        /// followed by the message content. The recipient address comes from the creator's
        /// membership record, and the subject starts with the creator's user type description.
        /// </summary>
        internal void SendNotificationMailOnFixedLineDeliveryReportDone(SMSPanel.Domain.Models.SMSInOutBox smsInOutBox)
        {
            var builder = new StringBuilder();
            builder.AppendFormat("عنوان پیام :{0}", smsInOutBox.Title);
            builder.AppendLine();
            builder.AppendFormat("کد پیگیری :{0}", smsInOutBox.ID);
            builder.AppendLine();
            builder.AppendFormat("از خط :{0}", smsInOutBox.From);
            builder.AppendLine();
            builder.AppendFormat("تعداد شماره ها :{0}", smsInOutBox.Count);
            builder.AppendLine();
            builder.AppendLine(": متن پیامک");
            builder.AppendLine(smsInOutBox.Content);
            var smsInOutBoxOwner = _userRepository.GetByID(smsInOutBox.Users_ID_Creator, true);
            var emailSmsInOutBoxOwner = smsInOutBoxOwner.aspnet_User.aspnet_Membership.Email;
            var emailSubject = string.Format("{0} محترم گزارش تحویل پیام ارسالی با کد پیگیری {1} انجام شد", ((UserTypes)smsInOutBoxOwner.UserType).GetDescription(), smsInOutBox.ID);
            Helper.SendMail(smsInOutBoxOwner, null, emailSmsInOutBoxOwner, emailSubject, builder.ToString(), false, false);
        }
        /// <summary>
        /// Unlike the inbox overload, the sender comes from SenderLine.Number and no message
        /// content is appended. The subject uses the corresponding-send template.
        /// </summary>
        internal void SendNotificationMailOnFixedLineDeliveryReportDone(SMSPanel.Domain.Models.CorrespondingSend correspondingSend)
        {
            var builder = new StringBuilder();
            builder.AppendFormat("عنوان پیام :{0}", correspondingSend.Title);
            builder.AppendLine();
            builder.AppendFormat("کد پیگیری :{0}", correspondingSend.ID);
            builder.AppendLine();
            builder.AppendFormat("از خط :{0}", correspondingSend.SenderLine.Number);
            builder.AppendLine();
            builder.AppendFormat("تعداد شماره ها :{0}", correspondingSend.Count);
            var smsInOutBoxOwner = _userRepository.GetByID(correspondingSend.Users_ID_Creator, true);
            var emailSmsInOutBoxOwner = smsInOutBoxOwner.aspnet_User.aspnet_Membership.Email;
            var emailSubject = string.Format("{0} محترم گزارش تحویل پیام ارسالی متناظر با کد پیگیری {1} انجام شد", ((UserTypes)smsInOutBoxOwner.UserType).GetDescription(), correspondingSend.ID);
            Helper.SendMail(smsInOutBoxOwner, null, emailSmsInOutBoxOwner, emailSubject, builder.ToString(), false, false);
        }
        /// <summary>
        /// Same layout as the corresponding-send overload and the same subject template, read from
        /// the intelligent send.
        /// </summary>
        internal void SendNotificationMailOnFixedLineDeliveryReportDone(SMSPanel.Domain.Models.IntelligentSend intelligentSend)
        {
            var builder = new StringBuilder();
            builder.AppendFormat("عنوان پیام :{0}", intelligentSend.Title);
            builder.AppendLine();
            builder.AppendFormat("کد پیگیری :{0}", intelligentSend.ID);
            builder.AppendLine();
            builder.AppendFormat("از خط :{0}", intelligentSend.SenderLine.Number);
            builder.AppendLine();
            builder.AppendFormat("تعداد شماره ها :{0}", intelligentSend.Count);
            var smsInOutBoxOwner = _userRepository.GetByID(intelligentSend.Users_ID_Creator, true);
            var emailSmsInOutBoxOwner = smsInOutBoxOwner.aspnet_User.aspnet_Membership.Email;
            var emailSubject = string.Format("{0} محترم گزارش تحویل پیام ارسالی متناظر با کد پیگیری {1} انجام شد", ((UserTypes)smsInOutBoxOwner.UserType).GetDescription(), intelligentSend.ID);
            Helper.SendMail(smsInOutBoxOwner, null, emailSmsInOutBoxOwner, emailSubject, builder.ToString(), false, false);
        }
        #endregion
        /// <summary>
        /// smsInfo is passed by ref so operator senders and the feedback step can change it and the
        /// caller sees the result. Success stays false only when an exception reaches the outer
        /// catch. An operator-side send error that is handled below still ends with Success true.
        /// </summary>
        public ManyToManySendResultModel _NewDoMantyToManySendSms(SMSSendInvokedType sendInvokedType, User user, EntityType entityType, int entityId, SimCardSmsProvider entitySimCardDeviceSender, SMSStatus smsStatus, int numbersCount, ref ManyToManySmsInfo smsInfo, SmsOperatorSetting operatorSetting, string ip, int maxRetryCount, bool? entityDecreaseCostIsDone, int entitySimCardSmsGatewayDeviceNumber = 1)
        {
            var result = new ManyToManySendResultModel();
            result.Success = false;
            var arianTellErrorMessage = string.Empty;
            try
            {
                // RouteNotExistException is caught below and recorded as an entity error with its
                // message, with no refund.
                if (smsInfo.SMSRoute == SMSRoutes.NotSpecified)
                {
                    throw new RouteNotExistException("لطفا مسیر را مشخص کنید");
                }
                // The entity details are stored on smsInfo before dispatch so the operator senders
                // and the later feedback step can read them.
                smsInfo.EntityType = entityType;
                smsInfo.EntityId = entityId;
                smsInfo.EntityCreatorUserId = user.ID;
                smsInfo.EntitySimCardDeviceSender = entitySimCardDeviceSender;
                smsInfo.EntitySimCardSmsGatewayDeviceNumber = entitySimCardSmsGatewayDeviceNumber;
                // Only the Asanak sender can set this. When it is true, all error handling and
                // feedback below are skipped, but Success is still set to true.
                bool hasException = false;
                // Each route group fills exactly one result property, which ManyToManySendHasError
                // then inspects. An unknown route throws ArgumentOutOfRangeException, which goes
                // down the generic retry or refund path in the catch.
                switch (smsInfo.SMSRoute)
                {
                case SMSRoutes.Rahyab:
                    result.RahyabSendResult = SmsOperatorSend.RahyabManyToManySend(ref smsInfo, operatorSetting.RahyabSetting);
                    break;
                case SMSRoutes.Candoo:
                case SMSRoutes.CandooHeroes:
                case SMSRoutes.CandooElection2021:
                case SMSRoutes.CandooShock:
                case SMSRoutes.CandooEasas:
                case SMSRoutes.CandooAzadi:
                    result.CandooSendResult = SmsOperatorSend.CandooManyToManySend(ref smsInfo, operatorSetting.CandooSetting);
                    break;
                case SMSRoutes.ArianTell:
                case SMSRoutes.ArianTell10Number:
                    result.ArianTellsendResults = SmsOperatorSend.ArianTellManyToManySend(ref smsInfo, operatorSetting.arianTellSetting);
                    break;
                case SMSRoutes.Fanap135Line:
                    result.FanapSendResults = SmsOperatorSend.FanapManyToManySend(ref smsInfo);
                    break;
                case SMSRoutes.Magfa:
                    result.MagfaSendResult = SmsOperatorSend.MagfaManyToManySend(ref smsInfo, operatorSetting.MagfaSetting);
                    break;
                case SMSRoutes.SLS:
                case SMSRoutes.NetSmsOtherOutlet:
                    result.SlsSendResult = SmsOperatorSend.SlsManyToManySend(ref smsInfo, operatorSetting.SlsSetting);
                    break;
                case SMSRoutes.Asanak:
                    result.AsnakSendResult = SmsOperatorSend.AsanakManyToManySend(ref smsInfo, operatorSetting.AsanakSetting, out hasException);
                    break;
                case SMSRoutes.SimCard:
                    result.SimCardSendResult = SmsOperatorSend.SimCardManyToManySend(ref smsInfo, operatorSetting.SimCardSetting);
                    break;
                case SMSRoutes.Rpg5000:
                    result.Rpg5000SendSmsLikeToLikeResponse = SmsOperatorSend.Rpg5000ManyToManySend(ref smsInfo, operatorSetting.Rpg5000Setting);
                    break;
                case SMSRoutes.PMeli:
                case SMSRoutes.PMeliHeroes:
                    result.PMeliResultModel = SmsOperatorSend.PMeliManyToManySend(ref smsInfo, operatorSetting.SimCardSetting);
                    break;
                case SMSRoutes.Armaghan:
                    result.ArmaghansendResults = SmsOperatorSend.ArmaghanManyToManySend(ref smsInfo);
                    break;
                default:
                    var exceptionCommonErrorMessage = "خطای سامانه در سرویس ارسال چند به چند " + smsInfo.SMSRoute.GetDescription() + " " + string.Format("{0} با شماره {1}", entityType.GetDescription(), entityId);

                    throw new ArgumentOutOfRangeException();
                }
                // The stopwatch starts after the operator call, so the logged time covers only the
                // error handling or feedback step.
                var stopwatch = new Stopwatch();
                stopwatch.Start();
                if (!hasException)
                {
                    // On an operator error, Rahyab results are adjusted first. Queued sends then
                    // bump the entity's retry count, and only when the returned count exceeds
                    // maxRetryCount, or the route is SLS, is the cost refunded and the entity
                    // marked as failed. Example: with maxRetryCount 3, a returned count of 4
                    // triggers the refund. For any other entity type the count stays 0, so only
                    // SLS refunds.
                    if (SmsOperatorSend.ManyToManySendHasError(result))
                    {
                        if (smsInfo.SMSRoute == SMSRoutes.Rahyab)
                        {
                            RahyabUpdateManyToManyResultsOnError(result, ref smsInfo);
                        }
                        if (sendInvokedType == SMSSendInvokedType.Enqueue)
                        {
                            var retryCount = 0;
                            if (entityType == EntityType.SmsTextCorrespondingSend)
                            {
                                retryCount = _correspondingSendRepository.UpdateRetry((int)entityId);
                            }
                            else if (entityType == EntityType.SmsTextIntelligentSend)
                            {
                                retryCount = _intelligentSendRepository.UpdateRetry((int)entityId);
                            }
                            if (retryCount > maxRetryCount || smsInfo.SMSRoute == SMSRoutes.SLS)
                            {
                                // On the queued path, failures of the refund or error update are
                                // swallowed. On the direct path below, they propagate to the outer
                                // catch.
                                try
                                {
                                    DoRefundNotSentManyToManySmsCost(user.ID, entityType, entityId, ip, arianTellErrorMessage);
                                    UpdateErrorManyToManySend(entityType, entityId, "خطای مخابراتی");
                                }
                                catch (Exception)
                                {
                                }
                            }
                        }
                        else
                        {
                            DoRefundNotSentManyToManySmsCost(user.ID, entityType, entityId, ip, arianTellErrorMessage);
                            UpdateErrorManyToManySend(entityType, entityId, "خطای مخابراتی");
                        }
                    }
                    else
                    {
                        // Writes a trace line only for the listed content value or creator ID. It
                        // has no effect on the send.
                        if (smsInfo.Contents[0] == "lq" || smsInfo.EntityCreatorUserId == 50516)
                        {
                            QuickLog.Log("DoMantyToManySendSms + fixedLineHasConcurrency In", "else condition for update refId");
                        }
                        // On success, the operator results are applied to the entity and its
                        // detail rows through the shared ref smsInfo.
                        DoApplyManyToManySendSmsFeedbackResults(user, entityType, entityId, result, ref smsInfo);
                    }
                }
                result.Success = true;
                stopwatch.Stop();
                QuickLog.Log("_NewDoMantyToManySendSms total ms:" + stopwatch.ElapsedMilliseconds);
            }
            catch (Exception exception)
            {
                // Exceptions are sorted by type. No credit marks the entity as lacking credit;
                // zero cost, missing route or missing tariff mark it as an error without a refund.
                // Every other exception is treated as a send failure.
                QuickLog.Log("DoMantyToManySendSms", "Sender=" + smsInfo.vNumber + ", exception=" + exception.ToLogString(Environment.StackTrace));

                if (exception is NoCreditException)
                {
                    UpdateNoCreditManyToManySend(entityType, entityId, exception.Message);
                }
                else if (exception is SendCostIsZeroException || exception is RouteNotExistException || exception is TariffNotDeterminedException)
                {
                    UpdateErrorManyToManySend(entityType, entityId, exception.Message);
                }
                else if (sendInvokedType == SMSSendInvokedType.Enqueue)
                {
                    // For queued sends, the last batch's detail rows are marked as failed by route
                    // and IDs before the retry count is increased. The refund follows only past
                    // maxRetryCount or on SLS.
                    _smsInOutBoxDetailRepository.UpdateLastBatchOnSendError(smsInfo.SMSRoute, smsInfo.Ids);
                    var retryCount = UpdateManyToManyRetryCount(entityType, entityId);
                    if (retryCount > maxRetryCount || smsInfo.SMSRoute == SMSRoutes.SLS)
                    {
                        // Both refund calls in this catch pass an empty IP instead of the caller's
                        // ip.
                        DoRefundNotSentManyToManySmsCost(user.ID, entityType, entityId, string.Empty, arianTellErrorMessage);
                        UpdateErrorManyToManySend(entityType, entityId, "خطای مخابراتی");
                    }
                }
                else
                {
                    // Direct sends that fail are refunded and marked as failed at once, with no
                    // retry.
                    DoRefundNotSentManyToManySmsCost(user.ID, entityType, entityId, string.Empty, arianTellErrorMessage);
                    UpdateErrorManyToManySend(entityType, entityId, "خطای مخابراتی");
                }
            }
            return result;
        }
    }
}
