using SMSPanel.ArmaghanWebService;
using SMSPanel.Common;
using SMSPanel.Common.Enums;
using SMSPanel.Common.Extensions;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Globalization;
using System.Linq;
using SMSPanel.Domain;
using SMSPanel.Domain.Abstract;
using SMSPanel.Domain.Helpers;
using SMSPanel.Domain.Models;
using SMSPanel.Service.Abstract;
using SLS.SmartSms.Samples.Logic;
using System.Web.Services.Description;
using static SMSPanel.Domain.Helpers.ClsStatus;
using System.Diagnostics;
using ConfigurationManager = System.Configuration.ConfigurationManager;
using SMSPanel.Domain.Enums;
using System.Data.Entity.Core.Objects;
using System.Data.SqlClient;

namespace SMSPanel.Service.Concrete
{
    public partial class SmsInOutBoxService : ISmsInOutBoxService
    {
        public bool RahyabPrepareDeliveryReport_New(IEnumerable<SMSInOutBoxDetailDeliveryModel> smsInOutBoxDetails, SMSInOutBox smsInOutBox, out string errorMessage, bool is48Delivery = false)
        {
            // گرفتن گزارش تحویل پیام ای که ارسال های ناموفق آن در حال بازپرداخت می باشد - گزارش تحویل های همیشگی رهیاب
            // این تابع حداکثر 1000 تا گزارش تحویل می گیرد
            // is48Delivery = این عملیات 48 ساعت گذشته از ارسال پیام در حال اجرا شده است؟

            errorMessage = string.Empty;
            double ts;
            bool isOtpUserLine = false;
            int topParentUserId;

            // Minutes since sending, taken from local time. A missing ActionDateTime becomes
            // DateTime.MinValue, which gives a very large age that passes every wait check.
            ts = (DateTime.Now - smsInOutBox.ActionDateTime.GetValueOrDefault()).TotalMinutes;

            // اگر تعداد دیتیل های ساینباکس بیش از هزار تا باشد باید حداقل یک ساعت از ارسال پیام گذشته باشد
            if (smsInOutBox.Count > 1000 && smsInOutBox.Count <= 10000 && ts < 60)
            {
                errorMessage = "برای گرفتن گزارش تحویل یک ساعت بعد از ارسال اقدام نمایید";
                return false;
            }

            // اگر تعداد ارسال بیش از ده هزار تا باشد باید حداقل دو ساعت از ارسال پیام گذشته باشد
            if (smsInOutBox.Count > 10000 && ts < 120)
            {
                errorMessage = "برای گرفتن گزارش تحویل دو ساعت بعد از ارسال اقدام نمایید";
                return false;
            }

            isOtpUserLine = _userOTPLineRepository.IsOTPUserLineNumber(smsInOutBox.From, smsInOutBox.Users_ID_Creator);

            // OTP lines and single-recipient messages skip the one-minute wait. Math.Abs also
            // blocks times up to one minute in the future, for example when the clock is skewed.
            if (Math.Abs(ts) < 1 && !isOtpUserLine && smsInOutBox.Count != 1)
            {
                errorMessage = "برای گرفتن گزارش تحویل حداقل یک دقیقه بعد از ارسال اقدام نمایید";
                return false;
            }

            topParentUserId = _userRepository.GetTopParent(smsInOutBox.Users_ID_Creator);

            int topParent;

            // Only these two top-parent ids choose a provider account. Any other id falls back to
            // 2201 and sets an error message, but processing still continues here.
            switch (topParentUserId)
            {
                case 2191:
                    topParent = 2191;
                    break;
                case 2201:
                    topParent = 2201;
                    break;
                default:
                    topParent = 2201;
                    errorMessage = "بروز مشکل در گرفتن گزارش تحویل لطفا با پشتیانی تماس بگیرید";
                    break;
            }

            try
            {
                RahyabSetting rahyabSetting = _settingRepository.GetRahyabSetting(topParent, true);

                var smsInfo = new SmsInfo
                {
                    vUser = rahyabSetting.User,
                    vPass = rahyabSetting.Password,
                    vCompany = rahyabSetting.Company,
                    vIpAddress = rahyabSetting.IpAddress,
                    // کد کمپینی که در وب سرویس استفاده می شود با کد کمپین برای عملیات های دیگر که مانند یک کلید منحصر بفرد می مانند متفاوت است
                    vBatchId = rahyabSetting.BatchId,
                    vPort = rahyabSetting.Port.ToString(CultureInfo.InvariantCulture)
                };


                // The block-list update runs before the provider is queried and before any early
                // return, so it happens even for the guaranteed-message path.
                _smsInOutBoxDetailRepository.UpdateDeliveryRahyabForBlockList(smsInOutBox.ID);

                // Only the first detail's reference id is used. Every detail passed in is expected
                // to share it. If the sequence is empty, refId is null and the batch id becomes
                // "+".
                var refId = smsInOutBoxDetails.Select(s => s.RefId).FirstOrDefault();

                var smsInfoRefId = new SmsInfo
                {
                    vBatchId = "+" + refId,
                    SMSRoute = SMSRoutes.Rahyab
                };

                // برای پیام های ضمانت دار بدهکاران که بازپرداخت برای آن ها انجام نمی شود
                if (refId == Helper.BedehkaranGuaranteedMessageRefId)
                {
                    var batchDeliveryModel = new List<BatchDeliveryModel>();
                    foreach (var smsInOutBoxDetail in smsInOutBoxDetails)
                    {
                        batchDeliveryModel.Add(new BatchDeliveryModel
                        {
                            Id = smsInOutBoxDetail.ID,
                            DeliveryStatus = 1,
                        });
                    }

                    _smsInOutBoxDetailRepository.UpdateBatchDeliveryNew(batchDeliveryModel, true);

                    return true;
                }

                // The plus-prefixed reference id is sent as the batch id, together with the
                // account credentials from settings.
                var result = Helper.GetRahyabSmsStatus(smsInfoRefId, smsInfo.vUser, smsInfo.vPass, smsInfo.vIpAddress, smsInfo.vCompany);

                if (result.Count > 0)
                {
                    var batchDeliveryModel = new List<BatchDeliveryModel>();


                    //!!!!! در وب سرویس لمسی برای گرفتن وضعیت ارسال تک به تک تلفن های سیستمی ارسال از پاسخ آن استفاده کردیم
                    //!!!!! در ارسال چند به چند وب سرویس لمسی برای پاسخ هر تلفن کد پیامی که به آن داده می شود را پاسخ می دهد
                    //!!!!! برای همین این قسمت تغییر داده شده است

                    foreach (var smsInOutBoxDetail in smsInOutBoxDetails)
                    {
                        // The provider reports numbers in international form. "09121234567"
                        // becomes "+989121234567", and "9121234567" also becomes "+989121234567".
                        var searchNumber = smsInOutBoxDetail.Number.StartsWith("0")
                            ? "+98" + smsInOutBoxDetail.Number.Substring(1)
                            : "+98" + smsInOutBoxDetail.Number;

                        // The whole result list is converted to an array and searched again for
                        // each recipient. If a number appears twice, only the first status found
                        // is used.
                        var smsStatus = result.ToArray().FirstOrDefault(x => ((ClsStatus.STC_SMSStatus)x).ReceiveNumber == searchNumber) as ClsStatus.STC_SMSStatus;
                        // A recipient with no matching status is left out of the batch, so its
                        // stored status is not changed.
                        if (smsStatus != null)
                        {
                            int deliveryStatus = Helper.RahyabDeliverConvert(smsStatus).GetValue();

                            batchDeliveryModel.Add(new BatchDeliveryModel
                            {
                                Id = smsInOutBoxDetail.ID,
                                DeliveryStatus = deliveryStatus,
                            });
                        }
                    }

                    // is48Delivery is passed on unchanged, so the repository can treat reports
                    // taken 48 hours after sending differently.
                    _smsInOutBoxDetailRepository.UpdateBatchDeliveryNew(batchDeliveryModel, is48Delivery);
                }
            }
            catch (Exception ex)
            {
                QuickLog.Log("RahyabPrepareDeliveryReport_New", CommonHelper.GetExceptionErrorMessage(ex), "");

                // آیا این پیام همه گزارش هایش درست و همچنین بازپرداخت هزینه ارسال های ناموفق آن انجام شده است؟
                if (_smsInOutBoxRepository.DeliveryReportIsDone(smsInOutBox.ID))
                {
                    // SetRefundProcess must return true before the refund runs, so the refund is
                    // tied to that flag change.
                    if (_smsInOutBoxRepository.SetRefundProcess(smsInOutBox.ID, true))
                    {
                        int delivered;
                        delivered = DoRefundFaildSmsCost(smsInOutBox);

                        // DoRefundFaildSmsCost returns a count. The sent count is reduced by the
                        // block list only when that count is positive.
                        if (delivered > 0)
                        {
                            _smsInOutBoxRepository.DecBlockListFromSentCount(smsInOutBox.ID, delivered);
                        }
                    }

                    _smsInOutBoxRepository.SetDeliveryReportRequest(smsInOutBox.ID, false);
                }
                // در صورت بروز خطای مربوط به هم زمانی عملیات های کوئری
                else if (CommonHelper.GetExceptionErrorMessage(ex).Contains("Transaction (Process ID"))
                {
                    // The retry calls RahyabPrepareDeliveryReport rather than this method and
                    // passes false for its flag. This method still returns true afterwards.
                    RahyabPrepareDeliveryReport(smsInOutBox, out errorMessage, false);
                }
            }

            return true;
        }

        /// <summary>
        /// بروز رسانی جدول ارسال های تلفن همراه آرین تل بر مبنای فایل های های قبلی
        /// </summary>
        /// <param name="data"></param>
        public bool UpdateArianTellDeliveryReport(DataTable data)
        {
            return _smsInOutBoxDetailRepository.UpdateArianTellDeliveryReport(data);
        }

        /// <summary>
        /// Gets provider delivery statuses for every reference id of a corresponding or intelligent
        /// send, then starts the refund of failed messages. Other entity types throw.
        /// </summary>
        public bool RahyabManyToManyPrepareDeliveryReport(EntityType entityType, int entityId, out string errorMessage)
        {
            // گرفتن گزارش تحویل پیام ای که ارسال های ناموفق آن در حال بازپرداخت می باشد - گزارش تحویل های همیشگی رهیاب
            // این تابع حداکثر 1000 تا گزارش تحویل می گیرد

            int count;
            DateTime? actionDateTime;
            int userId;
            string senderNumber;
            const string wrongCallingMethod = "فراخوانی اشتباه بروز رسانی وضعیت تحویل 1000 ارسال چند به چند";

            if (entityType == EntityType.CorrespondingSend)
            {
                var correspondingSend = _correspondingSendRepository.GetByID(entityId);
                actionDateTime = correspondingSend.ActionDateTime;
                count = correspondingSend.Count;
                userId = correspondingSend.Users_ID_Creator;
                senderNumber = correspondingSend.SenderLine.Number;
            }
            else if (entityType == EntityType.IntelligentSend)
            {
                var intelligentSend = _intelligentSendRepository.GetByID(entityId);
                actionDateTime = intelligentSend.ActionDateTime;
                count = intelligentSend.Count;
                userId = intelligentSend.Users_ID_Creator;
                senderNumber = intelligentSend.SenderLine.Number;
            }
            else
            {
                throw new Exception(wrongCallingMethod);
            }



            errorMessage = string.Empty;
            int topParent;

            // یک هفته قبل تاریخ پیام
            var oneWeekBeforeMessageDate = DateTime.Now.AddDays(-6).Date;

            if (actionDateTime < oneWeekBeforeMessageDate)
            {
                errorMessage = "به علت اینکه مهلت یک هفته ای گرفتن گزارش پایان یافته است، امکان گرفتن گزارش تحویل  وجود ندارد";
                return false;
            }

            // Users with forced access skip all the minimum-wait rules, but not the one-week
            // limit.
            if (!_userRepository.UserHasForceAccessToGetDelivery(userId))
            {
                var ts = (DateTime.Now - actionDateTime.GetValueOrDefault()).TotalMinutes;

                // اگر تعداد دیتیل های ساینباکس بیش از هزار تا باشد باید حداقل یک ساعت از ارسال پیام گذشته باشد
                if (count > 1000 && count <= 10000 && ts < 60)
                {
                    errorMessage = "برای گرفتن گزارش تحویل یک ساعت بعد از ارسال اقدام نمایید";
                    return false;
                }

                // اگر تعداد ارسال بیش از ده هزار تا باشد باید حداقل دو ساعت از ارسال پیام گذشته باشد
                if (count > 10000 && ts < 120)
                {
                    errorMessage = "برای گرفتن گزارش تحویل دو ساعت بعد از ارسال اقدام نمایید";
                    return false;
                }

                // Unlike the single-message method, there is no exception here for OTP lines or
                // one recipient.
                if (Math.Abs(ts) < 1)
                {
                    errorMessage = "برای گرفتن گزارش تحویل حداقل یک دقیقه بعد از ارسال اقدام نمایید";
                    return false;
                }
            }

            var topParentUserId = _userRepository.GetTopParent(userId);

            switch (topParentUserId)
            {
                case 2191:
                    topParent = 2191;
                    break;
                case 2201:
                    topParent = 2201;
                    break;
                // Unlike the single-message method, an unknown top parent returns false before any
                // provider call.
                default:
                    errorMessage = "بروز مشکل در گرفتن گزارش تحویل لطفا با پشتیانی تماس بگیرید";
                    return false;
            }

            try
            {
                RahyabSetting rahyabSetting = _settingRepository.GetRahyabSetting(topParent, true);

                var smsInfo = new SmsInfo
                {
                    vUser = rahyabSetting.User,
                    vPass = rahyabSetting.Password,
                    vCompany = rahyabSetting.Company,
                    vIpAddress = rahyabSetting.IpAddress,
                    // کد کمپینی که در وب سرویس استفاده می شود با کد کمپین برای عملیات های دیگر که مانند یک کلید منحصر بفرد می مانند متفاوت است
                    vBatchId = rahyabSetting.BatchId,
                    vPort = rahyabSetting.Port.ToString(CultureInfo.InvariantCulture)
                };


                _smsInOutBoxDetailRepository.UpdateDeliveryRahyabManyToManyForBlockList(entityType, entityId);


                var refIdList = _smsInOutBoxDetailRepository.GetRahyabManyToManyRefIdList(entityType, entityId).ToList();

                if (refIdList.Any())
                {
                    foreach (var refId in refIdList)
                    {
                        var smsInfoRefId = new SmsInfo
                        {
                            vBatchId = "+" + refId,
                            SMSRoute = SMSRoutes.Rahyab
                        };


                        IEnumerable<SmsOutboxDetailIdAndMobileModel> smsOutboxDetailIdAndMobileList;

                        if (entityType == EntityType.IntelligentSend)
                        {
                            // Only details that were sent and are not yet delivered are fetched
                            // for each reference id. A reference id with none skips the provider
                            // call.
                            smsOutboxDetailIdAndMobileList = _intelligentSendRepository.GetRahyabSentAndNotDeliveredByRefId(entityId, refId).ToList();
                        }
                        else if (entityType == EntityType.CorrespondingSend)
                        {
                            smsOutboxDetailIdAndMobileList = _correspondingSendRepository.GetRahyabSentAndNotDeliveredByRefId(entityId, refId).ToList();
                        }
                        else
                        {
                            throw new Exception(wrongCallingMethod);
                        }



                        if (smsOutboxDetailIdAndMobileList.Any())
                        {
                            var result = Helper.GetRahyabSmsStatus(smsInfoRefId, smsInfo.vUser, smsInfo.vPass, smsInfo.vIpAddress, smsInfo.vCompany);

                            if (result.Count > 0)
                            {
                                var batchDeliveryModel = new List<BatchDeliveryModel>();


                                //!!!!! در وب سرویس لمسی برای گرفتن وضعیت ارسال تک به تک تلفن های سیستمی ارسال از پاسخ آن استفاده کردیم
                                //!!!!! در ارسال چند به چند وب سرویس لمسی برای پاسخ هر تلفن کد پیامی که به آن داده می شود را پاسخ می دهد
                                //!!!!! برای همین این قسمت تغییر داده شده است
                                foreach (var smsOutboxDetailIdAndMobile in smsOutboxDetailIdAndMobileList)
                                {
                                    var searchNumber = smsOutboxDetailIdAndMobile.Mobile.StartsWith("0")
                                        ? "+98" + smsOutboxDetailIdAndMobile.Mobile.Substring(1)
                                        : "+98" + smsOutboxDetailIdAndMobile.Mobile;

                                    var smsStatus = result.ToArray().FirstOrDefault(x => ((ClsStatus.STC_SMSStatus)x).ReceiveNumber == searchNumber) as ClsStatus.STC_SMSStatus;
                                    if (smsStatus != null)
                                    {
                                        int deliveryStatus = Helper.RahyabDeliverConvert(smsStatus).GetValue();

                                        batchDeliveryModel.Add(new BatchDeliveryModel
                                        {
                                            Id = smsOutboxDetailIdAndMobile.SmsOutboxDetailId,
                                            DeliveryStatus = deliveryStatus,
                                        });
                                    }
                                }

                                // This uses UpdateBatchDelivery, not the 48-hour variant used for
                                // single messages.
                                _smsInOutBoxDetailRepository.UpdateBatchDelivery(batchDeliveryModel);
                            }
                        }
                    }
                }

                // The refund step runs after all reference ids are processed. It runs even when no
                // reference ids were found.
                bool refundedSuccessfully;

                if (entityType == EntityType.CorrespondingSend)
                {
                    refundedSuccessfully = _correspondingSendRepository.SetRefundProcess(entityId, true);
                }
                else if (entityType == EntityType.IntelligentSend)
                {
                    refundedSuccessfully = _intelligentSendRepository.SetRefundProcess(entityId, true);
                }
                else
                {
                    throw new Exception(wrongCallingMethod);
                }

                if (refundedSuccessfully)
                {
                    // The refund here always passes ERROR_VALUE_NOT_SET as the cost type.
                    DoRefundFaildManyToManySmsCost(entityType, entityId, userId, TariffPriceRefundCostType.ERROR_VALUE_NOT_SET, senderNumber);
                }
            }
            catch (Exception ex)
            {
                if (entityType == EntityType.CorrespondingSend)
                {
                    // آیا این پیام همه گزارش هایش درست و همچنین بازپرداخت هزینه ارسال های ناموفق آن انجام شده است؟
                    if (_correspondingSendRepository.DeliveryReportIsDone(entityId))
                    {
                        if (_correspondingSendRepository.SetRefundProcess(entityId, true))
                        {
                            DoRefundFaildManyToManySmsCost(entityType, entityId, userId, TariffPriceRefundCostType.ERROR_VALUE_NOT_SET, senderNumber);
                        }
                    }
                    // در صورت بروز خطای مربوط به هم زمانی عملیات های کوئری
                    else if (CommonHelper.GetExceptionErrorMessage(ex).Contains("Transaction (Process ID"))
                    {
                        RahyabManyToManyPrepareDeliveryReport(entityType, entityId, out errorMessage);
                    }
                }
                else if (entityType == EntityType.IntelligentSend)
                {
                    // آیا این پیام همه گزارش هایش درست و همچنین بازپرداخت هزینه ارسال های ناموفق آن انجام شده است؟
                    if (_intelligentSendRepository.DeliveryReportIsDone(entityId))
                    {
                        if (_intelligentSendRepository.SetRefundProcess(entityId, true))
                        {
                            DoRefundFaildManyToManySmsCost(entityType, entityId, userId, TariffPriceRefundCostType.ERROR_VALUE_NOT_SET, senderNumber);
                        }
                    }
                    // در صورت بروز خطای مربوط به هم زمانی عملیات های کوئری
                    else if (CommonHelper.GetExceptionErrorMessage(ex).Contains("Transaction (Process ID"))
                    {
                        RahyabManyToManyPrepareDeliveryReport(entityType, entityId, out errorMessage);
                    }
                }
            }

            return true;
        }


        /// <summary>
        /// گرفتن گزارش تحویل پیام ای که ارسال های ناموفق آن در حال بازپرداخت می باشد - گزارش تحویل های همیشگی اسلس
        /// این تابع حداکثر 1000 تا گزارش تحویل می گیرد
        /// </summary>
        /// <param name="smsInOutBox"></param>
        /// <param name="errorMessage"></param>
        /// <returns></returns>
        public bool SlsPrepareDeliveryReport(SMSInOutBox smsInOutBox, out string errorMessage, bool is48HourseDeliveryReport = false, bool reDeliveryReport = false)
        {
            // is48HourseDeliveryReport = این عملیات 48 ساعت گذشته از ارسال پیام در حال اجرا شده است؟

            errorMessage = string.Empty;
            var batchStep = 1;

            // یک هفته قبل تاریخ پیام
            DateTime oneWeekBeforeMessageDate = DateTime.Now.AddDays(-6).Date;

            // 48-hour runs bypass the one-week limit.
            if (smsInOutBox.ActionDateTime < oneWeekBeforeMessageDate && !is48HourseDeliveryReport)
            {
                errorMessage = "به علت اینکه مهلت یک هفته ای گرفتن گزارش پایان یافته است، امکان گرفتن گزارش تحویل  وجود ندارد";
                return false;
            }

            var topParentUserId = _userRepository.GetTopParent(smsInOutBox.Users_ID_Creator);

            int topParent;

            switch (topParentUserId)
            {
                case 2191:
                    topParent = 2191;
                    break;
                case 2201:
                    topParent = 2201;
                    break;
                default:
                    errorMessage = "بروز مشکل در گرفتن گزارش تحویل لطفا با پشتیانی تماس بگیرید";
                    return false;
            }

            try
            {
                SlsSetting slsSetting = _settingRepository.GetSlsSetting(topParent, true);
                int slsUserId = slsSetting.UserId;
                var slsPass = slsSetting.Password;

                // آیا پیام در مخابرات در صف ارسال بود؟
                if (smsInOutBox.Count > 1)
                {
                    bool canGetCCRepotr = false;

                    string firstBatchRefId = _smsInOutBoxDetailRepository.GetLastBatchRefId(smsInOutBox.ID);

                    if (!string.IsNullOrEmpty(firstBatchRefId))
                    {
                        // ToLong converts the stored id for the provider call.
                        MessageStatus messageStatusFirstBatch = SmsWebService.GetMessagesStatus(slsUserId, slsPass, new long[] { firstBatchRefId.ToLong() }).FirstOrDefault();

                        if (messageStatusFirstBatch != null)
                        {
                            if (messageStatusFirstBatch.Status == SlsSmsDelivery.SMS_IS_SENT.GetValue()
                                || messageStatusFirstBatch.Status == SlsSmsDelivery.IS_ON_THE_WAY_TODAY.GetValue()
                                || messageStatusFirstBatch.Status == SlsSmsDelivery.READING_ERROR.GetValue()
                                || messageStatusFirstBatch.Status == SlsSmsDelivery.MESSAGE_RECEIVED_TO_BE_SENT.GetValue()
                                || (DateTime.Now - smsInOutBox.ActionDateTime.GetValueOrDefault()).TotalHours >= 24)
                            {
                                canGetCCRepotr = true;
                            }
                        }
                    }

                    if (!canGetCCRepotr)
                    {
                        errorMessage = "به علت اینکه پیام در صف ارسال مخابرات می باشد، امکان گرفتن گزارش تحویل وجود ندارد";
                        return false;
                    }
                }

                if (QuickLog.VerboseLog)
                    QuickLog.Log("befor GetSlsRefIdList", smsInOutBox.ID.ToString(), "");

                var ccRefIdList = _smsInOutBoxDetailRepository.GetSlsRefIdList(smsInOutBox.ID, reDeliveryReport).ToList();

                if (QuickLog.VerboseLog)
                    QuickLog.Log("after GetSlsRefIdList", smsInOutBox.ID.ToString(), "");

                // The first window of up to 100 reference ids is queried from the provider in a
                // single status call.
                var batchList = ccRefIdList.Take(100).ToList();

                while (batchList.Any())
                {
                    List<MessageStatus> messageStatusList = SmsWebService.GetMessagesStatus(slsUserId, slsPass, batchList.Select(long.Parse));

                    if (QuickLog.VerboseLog)
                        QuickLog.Log("after GetMessagesStatus", smsInOutBox.ID.ToString(), "");

                    foreach (var refId in batchList)
                    {
                        // An id still marked as on the way today gets only that status written,
                        // with no per-recipient lookup. A later run can then ask again.
                        if (messageStatusList.Any(x => x.SmsId == Convert.ToInt64(refId) && x.Status == (int)SlsSmsDelivery.IS_ON_THE_WAY_TODAY))
                        {
                            _smsInOutBoxDetailRepository.UpdateBatchDeliveryForSls(smsInOutBox.ID, refId, SlsSmsDelivery.IS_ON_THE_WAY_TODAY);
                        }
                        else
                        {
                            var smsInOutBoxDetailIdAndMobileList = _smsInOutBoxDetailRepository.GetSlsSentAndNotDeliveredByRefId(smsInOutBox.ID, refId, is48HourseDeliveryReport, reDeliveryReport).ToList();

                            if (QuickLog.VerboseLog)
                                QuickLog.Log("after GetSlsSentAndNotDeliveredByRefId", smsInOutBox.ID.ToString(), "");

                            if (smsInOutBoxDetailIdAndMobileList.Any())
                            {
                                // این مقدار برای ارسال های تک پیامی وضعیت دقیق را می گیرد
                                string mobileNumbersForGetTelecomeReport = string.Empty;
                                var smsDeliveryTestListItem = smsInOutBoxDetailIdAndMobileList.FirstOrDefault();

                                // A number goes into the request only when exactly one recipient
                                // matches this reference id. Bulk lookups send an empty string.
                                if (smsDeliveryTestListItem != null
                                    && smsInOutBoxDetailIdAndMobileList.Count == 1)
                                {
                                    mobileNumbersForGetTelecomeReport = smsDeliveryTestListItem.Mobile.StartsWith("0")
                                       ? smsDeliveryTestListItem.Mobile.Substring(1)
                                       : smsDeliveryTestListItem.Mobile;
                                }

                                var smsInfoRefId = new SmsInfo
                                {
                                    vBatchId = refId,
                                    SMSRoute = SMSRoutes.Sls,
                                    IsBulk = smsInOutBoxDetailIdAndMobileList.Count > 1,
                                    MobileNumbers = mobileNumbersForGetTelecomeReport,
                                    SmsOutboxNumbersCount = smsInOutBoxDetailIdAndMobileList.Count // تعداد ارسال خروجی از جدول دیتیل های خروجی - برای مثال اگر یک شماره دو بار فرستاده شود قطعا با تعداد مورد ارسال در ساینباکس مشخص شده است متفاوت است
                                };

                                if (QuickLog.VerboseLog)
                                    QuickLog.Log("befor bulkDetailPageType", smsInOutBox.ID.ToString(), "");

                                // The page type depends on how many recipients the whole message
                                // has, not on this reference id's count.
                                BulkDetailPageType bulkDetailPageType = smsInOutBox.Count > 1 ? BulkDetailPageType.DeliveryBulkDetail : BulkDetailPageType.NormalBulkDetail;

                                ArrayList result = Helper.GetSlsSmsStatus(smsInfoRefId, slsUserId, slsPass, bulkDetailPageType);

                                if (QuickLog.VerboseLog)
                                    QuickLog.Log("after bulkDetailPageType", smsInOutBox.ID.ToString(), "");

                                if (result.Count > 0)
                                {
                                    if (QuickLog.VerboseLog)
                                        QuickLog.Log("begin if  result.Count > 0", smsInOutBox.ID.ToString(), "");

                                    var batchDeliveryModel = new List<BatchDeliveryModel>();

                                    foreach (var smsInOutBoxDetailIdAndMobile in smsInOutBoxDetailIdAndMobileList)
                                    {
                                        // This provider matches numbers without a country code:
                                        // "09121234567" becomes "9121234567".
                                        var searchNumber = smsInOutBoxDetailIdAndMobile.Mobile.StartsWith("0")
                                            ? smsInOutBoxDetailIdAndMobile.Mobile.Substring(1)
                                            : smsInOutBoxDetailIdAndMobile.Mobile;

                                        var smsStatus = result.ToArray().FirstOrDefault(x => ((ClsStatus.STC_SMSStatus)x).ReceiveNumber == searchNumber) as ClsStatus.STC_SMSStatus;
                                        if (smsStatus != null)
                                        {
                                            // The provider's status is stored as is. No conversion
                                            // is applied, unlike the other provider.
                                            int deliveryStatus = smsStatus.DeliveryStatus.ToInt();

                                            batchDeliveryModel.Add(new BatchDeliveryModel
                                            {
                                                Id = smsInOutBoxDetailIdAndMobile.SmsOutboxDetailId,
                                                DeliveryStatus = deliveryStatus,
                                            });
                                        }
                                    }

                                    if (QuickLog.VerboseLog)
                                        QuickLog.Log("befor UpdateBatchDelivery", smsInOutBox.ID.ToString(), "");

                                    _smsInOutBoxDetailRepository.UpdateBatchDelivery(batchDeliveryModel);

                                    if (QuickLog.VerboseLog)
                                        QuickLog.Log("after UpdateBatchDelivery", smsInOutBox.ID.ToString(), "");
                                }
                            }
                        }
                    }

                    batchStep += 1;

                    // Batches are taken in fixed windows of 100 over the whole list: batchStep 2
                    // skips 100, batchStep 3 skips 200, and the loop ends at the first empty
                    // window. With 250 reference ids the calls cover 100, 100 and 50.
                    batchList = ccRefIdList.Skip((batchStep - 1) * 100).Take(100).ToList();
                }

                // The refund and the clearing of the request flag run only after every batch has
                // completed without an exception.
                if (_smsInOutBoxRepository.SetRefundProcess(smsInOutBox.ID, true))
                {
                    int delivered;
                    delivered = DoRefundFaildSmsCost(smsInOutBox);

                    if (delivered > 0)
                    {
                        _smsInOutBoxRepository.DecBlockListFromSentCount(smsInOutBox.ID, delivered);
                    }
                }

                _smsInOutBoxRepository.SetDeliveryReportRequest(smsInOutBox.ID, false);
            }
            catch (Exception ex)
            {
                if (QuickLog.VerboseLog)
                    QuickLog.Log("SlsPrepareDeliveryReport error", CommonHelper.GetExceptionErrorMessage(ex), "");


                // آیا این پیام همه گزارش هایش درست و همچنین بازپرداخت هزینه ارسال های ناموفق آن انجام شده است؟
                if (_smsInOutBoxRepository.DeliveryReportIsDone(smsInOutBox.ID))
                {
                    if (_smsInOutBoxRepository.SetRefundProcess(smsInOutBox.ID, true))
                    {
                        int delivered;
                        delivered = DoRefundFaildSmsCost(smsInOutBox);

                        if (delivered > 0)
                        {
                            _smsInOutBoxRepository.DecBlockListFromSentCount(smsInOutBox.ID, delivered);
                        }
                    }

                    _smsInOutBoxRepository.SetDeliveryReportRequest(smsInOutBox.ID, false);
                }
                // در صورت بروز خطای مربوط به هم زمانی عملیات های کوئری
                else if (CommonHelper.GetExceptionErrorMessage(ex).Contains("Transaction (Process ID"))
                {
                    SlsPrepareDeliveryReport(smsInOutBox, out errorMessage, is48HourseDeliveryReport: false, reDeliveryReport: false);
                }

                // This is logged for every exception, including after a retry, with the route name
                // and a Persian timestamp.
                QuickLog.Log($"خطا در گزارش تحویل {CommonHelper.GetSmsRoute(smsInOutBox.From).GetDescription()} ارسال با کد پیگیری {smsInOutBox.ID} : {DateTime.Now.ToPersianString("dddd d MMMM yy 'ساعت' HH:mm")}", CommonHelper.GetExceptionErrorMessage(ex), "");
            }

            return true;
        }


    }
}
