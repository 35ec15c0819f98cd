/*
 * Fetches delivery states for sent SMS detail rows from two providers and writes them back in
 * batches through the detail repository. The Armaghan path asks a web service about real reference
 * ids and gives fixed states to rows whose RefId is a placeholder code. The Candoo paths pick an
 * account and endpoint from the creator's top parent user and choose credentials by route. They
 * then match the returned statuses to rows by receiver number. One Candoo method handles a list it
 * is given in a single pass; the other checks time windows, pages rows from the repository until
 * none remain, then refunds and clears the box's delivery report request flag.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using SMSPanel.Common;
using SMSPanel.Common.Enums;
using SMSPanel.Common.Extensions;
using SMSPanel.Domain.Abstract;
using SMSPanel.Domain.Enums;
using SMSPanel.Domain.Helpers;
using SMSPanel.Domain.Models;
using SMSPanel.Service.Abstract;

namespace SMSPanel.Service.Concrete
{
    public partial class SmsInOutBoxService : ISmsInOutBoxService
    {
        /// <summary>
        /// Returns true only when the batch update succeeds; any exception is logged and turns into
        /// false.
        /// </summary>
        public bool ArmaghanPrepareDeliveryReport(List<SMSInOutBoxDetailDeliveryModel> list, bool is48HourDelivery, out string errorMessage)
        {
            errorMessage = string.Empty;
            // The box is loaded from the first row's SMSInOutBox_ID, so every row is expected to
            // belong to that one box; with an empty list the id is the type's default value.
            SMSInOutBox smsInOutBox = _smsInOutBoxRepository.GetByID(list.Select(f => f.SMSInOutBox_ID).FirstOrDefault());
            bool result = false;

            try
            {
                var armaghanTellSmsManager = new ArmaghanWebService.ArmaghanSmsManager();

                //Message to multiple users scenario(-111);
                //C4 pattern messages(-107)
                //ImportFile pattern messages(-12)

                var preMessegesList = list.Where(l => l.RefId == "-111" || l.RefId == "-107" || l.RefId == "-12");
                // Both filters are deferred queries over the original List object, so reassigning
                // list below does not change which rows they yield.
                var bedehkaranMessegesList = list.Where(l => l.RefId == Helper.BedehkaranGuaranteedMessageRefId);

                // After this, list holds only rows whose RefId is a real provider reference to
                // look up.
                list = list.Except(preMessegesList).Except(bedehkaranMessegesList).ToList();
                // Rows with the bedehkaran RefId never open this block on their own: a list
                // holding only those is not updated and the method returns false.
                if (list.Any() || preMessegesList.Any())
                {
                    var batchModelResult = new List<BatchDeliveryModel>();
                    // Blocks on the web call. A failure arrives wrapped in an AggregateException
                    // and lands in the catch. The call is still made with an empty array when only
                    // placeholder rows remain.
                    var deliveryList = Task.Run(() => armaghanTellSmsManager.GetDelivery(list.Select(s => s.RefId).ToArray())).Result;
                    if (deliveryList.Any())
                    {
                        foreach (var deliveryModel in deliveryList)
                        {
                            // Returned items whose id matches no remaining row are dropped.
                            if (list.Any(l => l.RefId == deliveryModel.id))
                            {
                                // The ID comes from the first row with that RefId, so each
                                // returned item updates exactly one row.
                                batchModelResult.Add(new BatchDeliveryModel()
                                {
                                    Id = list.Where(l => l.RefId == deliveryModel.id).Select(l => l.ID).FirstOrDefault(),
                                    DeliveryStatus = deliveryModel.state
                                });
                            }
                        }
                    }
                    else
                    {
                        // An empty provider answer marks every remaining row Undetermined rather
                        // than leaving it out.
                        batchModelResult = list.Select(s => new BatchDeliveryModel()
                        {
                            Id = s.ID,
                            DeliveryStatus = ArmaghanSmsDelivery.Undetermined.GetValue()
                        }).ToList();
                    }

                    if (preMessegesList.Any())
                    {
                        foreach (var item in preMessegesList)
                        {
                            // "-111" rows get Wating; "-107" and "-12" rows get RecordPattern;
                            // none of them are sent to the provider.
                            batchModelResult.Add(new BatchDeliveryModel()
                            {
                                Id = item.ID,
                                DeliveryStatus = item.RefId == "-111" ? ArmaghanSmsDelivery.Wating.GetValue() : ArmaghanSmsDelivery.RecordPattern.GetValue()
                            });
                        }
                    }

                    if (bedehkaranMessegesList.Any())
                    {
                        foreach (var item in bedehkaranMessegesList)
                        {
                            // Bedehkaran rows are marked VirtualSenderAccepted without asking the
                            // provider.
                            batchModelResult.Add(new BatchDeliveryModel()
                            {
                                Id = item.ID,
                                DeliveryStatus = ArmaghanSmsDelivery.VirtualSenderAccepted.GetValue()
                            });
                        }
                    }

                    if (_smsInOutBoxDetailRepository.UpdateBatchDelivery(batchModelResult, "Armaghan", is48HourDelivery))
                    {
                        result = true;
                    }
                }

            }
            catch (Exception)
            {
                // On failure the request flag is cleared only when the repository reports the
                // report as done; the error is logged either way.
                if (_smsInOutBoxRepository.DeliveryReportIsDone(smsInOutBox.ID))
                {
                    _smsInOutBoxRepository.SetDeliveryReportRequest(smsInOutBox.ID, false);
                }

                // Placeholders: {0} is the box id, {1} the current time in Persian format, {2} the
                // description of the route derived from From.
                string mess = string.Format("خطا در گزارش تحویل {2} ارسال با کد پیگیری {0} : {1}", smsInOutBox.ID, DateTime.Now.ToPersianString("dddd d MMMM yy 'ساعت' HH:mm"), (CommonHelper.GetSmsRoute(smsInOutBox.From).GetDescription()));
                QuickLog.Log(@"خطا در گزارش تحویل در متد ArmaghanPrepareDeliveryReport", mess,
                   QuickLog.TelegramLogger);
            }
            return result;
        }
        /// <summary>
        /// Single pass over a supplied list of detail rows for the Candoo provider. It returns
        /// false only when no settings owner matches, and true otherwise, even after an exception.
        /// </summary>
        public bool CandooPrepareDeliveryReport_New(List<SMSInOutBoxDetailDeliveryModel> list, int batchCount, bool is48HourDelivery, out string errorMessage)
        {
            errorMessage = string.Empty;
            SMSInOutBox smsInOutBox = _smsInOutBoxRepository.GetByID(list.Select(f => f.SMSInOutBox_ID).FirstOrDefault());
            //تنظیمات مربوط به سیم کارت کاربر
            var smsSetting_ownerId = _userRepository.GetTopParent(smsInOutBox.Users_ID_Creator);
            int smsSettingOwner;
            string simCardUrl;
            // Only two top-parent ids map to a settings owner and API URL. Any other parent sets a
            // user-facing error and returns before any provider call.
            switch (smsSetting_ownerId)
            {
                case 2191:
                    smsSettingOwner = 2191;
                    simCardUrl = Helper.ZallazoSimcardApiUrl;
                    break;
                case 2201:
                    smsSettingOwner = 2201;
                    simCardUrl = Helper.ElvaTecSimcardApiUrl;
                    break;
                default:
                    errorMessage =
                        "بروز مشکل در گرفتن گزارش تحویل لطفا با پشتیانی تماس بگیرید";
                    string.Concat("صاحب تنظیمات سیم کارت مشخص نشده است ", DateTime.Now.ToPersianString("dddd d MMMM yy 'ساعت' HH:mm"));
                    return false;
            }
            try
            {
                // اگر کاربر سیم کارت دایرکت کندو  را داشت
                string simCardUser = string.Empty;
                string simCardPassword = string.Empty;

                var setting = _settingRepository.GetCandooSetting(smsSettingOwner, fromCache: true);
                bool isVip = false;

                // The VIP flag is set only for boxes sent from "SimCard" through the Candoo
                // provider, and it follows whether the sender number prefix exists.
                if (smsInOutBox.From == "SimCard")
                {
                    if (smsInOutBox.SimCardSmsProvider == Domain.Enums.SimCardSmsProvider.Candoo)
                    {
                        bool existSenderNumberPrefix;
                        // بررسی کارت های مورد نظر برای اینکه تحویل سریعتر صورت بگیرد
                        _smsLineRepository.GetSenderNumberInfo(smsInOutBoxId: smsInOutBox.ID,
                                    out existSenderNumberPrefix);
                        isVip = existSenderNumberPrefix;
                    }
                }

                // Default credentials, replaced below by the C2 pair for the five listed routes.
                simCardUser = setting.CandooUser;
                simCardPassword = setting.CandooPassword;

                var smsRoute = CommonHelper.GetSmsRoute(smsInOutBox.From);
                if (smsRoute == SMSRoutes.SimCard10000 || smsRoute == SMSRoutes.Simcards2000ch2 || smsRoute == SMSRoutes.Simcard5000ch3 || smsRoute == SMSRoutes.Simcards3000ch2 || smsRoute == SMSRoutes.SimCard20000)
                {
                    simCardUser = setting.CandooC2User;
                    simCardPassword = setting.CandooC2Password;
                }
                if (list.Any())
                {
                    // One RefItem per row, in list order, carrying the row's number, reference id
                    // and current delivery value cast to SimCardSmsDelivery.
                    var batch = new RefItem[list.Count];
                    if (batch.Length > 0)
                    {
                        int i = 0;
                        foreach (SMSInOutBoxDetailDeliveryModel item in list)
                        {
                            batch[i].Number = item.Number;
                            batch[i].RefId = item.RefId;
                            batch[i].SimCardDelivery = (SimCardSmsDelivery)item.Delivery;
                            i++;
                        }
                        var smsInfo = new SmsInfo()
                        {
                            RefItems = batch,
                            SMSRoute = smsRoute,
                            vNumber = smsInOutBox.From
                        };

                        // The provider is queried only when the repository reports at least one
                        // not-delivered item in this batch.
                        if (_smsInOutBoxRepository.ExistNotDeliveredInBatch(batch, (int)Domain.Enums.SimCardSmsProvider.Candoo, smsInfo.SMSRoute))
                        {
                            ArrayList lstStatus = Helper.GetCandooSmsStatus(smsInfo, simCardUser, simCardPassword, simCardUrl, isVip);
                            if (lstStatus.Count > 0)
                            {
                                var batchModelResult = new List<BatchDeliveryModel>();

                                foreach (var model in list)
                                {
                                    // Numbers stored without the leading zero are prefixed to
                                    // match ReceiveNumber, e.g. "9121234567" becomes
                                    // "09121234567"; others are compared as they are.
                                    var searchNumber = model.Number.StartsWith("9") ? ("0" + model.Number) : model.Number;
                                    // Linear scan per row taking the first status with the same
                                    // receiver number; rows with no match are left out of the
                                    // update.
                                    var status = lstStatus.ToArray().FirstOrDefault(x => ((ClsStatus.STC_SMSStatus)x).ReceiveNumber == searchNumber) as ClsStatus.STC_SMSStatus;
                                    if (status != null)
                                    {
                                        int val = status.DeliveryStatus.ToInt();
                                        batchModelResult.Add(new BatchDeliveryModel
                                        {
                                            Id = model.ID,
                                            DeliveryStatus = Convert.ToInt32(val)
                                        });
                                    }
                                }
                                // The repository's return value is ignored here, so a failed
                                // update still ends in true.
                                _smsInOutBoxDetailRepository.UpdateBatchDelivery(batchModelResult, "Candoo", is48HourDelivery);

                            }
                        }
                    }
                    }
            }
            catch (Exception exx)
            {
                // When the report is already done, the request flag is cleared. Otherwise an error
                // text containing "Transaction (Process ID" reruns the whole method with the same
                // arguments, and the rerun's errorMessage replaces this one. The error is logged
                // in every case.
                if (_smsInOutBoxRepository.DeliveryReportIsDone(smsInOutBox.ID))
                {
                    _smsInOutBoxRepository.SetDeliveryReportRequest(smsInOutBox.ID, false);
                }
                else if (CommonHelper.GetExceptionErrorMessage(exx).Contains("Transaction (Process ID"))
                {
                    CandooPrepareDeliveryReport_New(list, batchCount, is48HourDelivery, out errorMessage);
                }

                string mess = string.Format("خطا در گزارش تحویل {2} ارسال با کد پیگیری {0} : {1}", smsInOutBox.ID, DateTime.Now.ToPersianString("dddd d MMMM yy 'ساعت' HH:mm"), (CommonHelper.GetSmsRoute(smsInOutBox.From).GetDescription()));
                QuickLog.Log(@"خطا در گزارش تحویل در متد SimCardPrepareDeliveryReport", mess,
                   QuickLog.TelegramLogger);
            }

            // Reached after success and after a handled exception alike.
            return true;
        }
        /// <summary>
        /// Full Candoo report for one box: checks age and wait-time windows, pages detail rows from
        /// the repository and updates them, then refunds failed messages and clears the request
        /// flag.
        /// </summary>
        public bool CandooPrepareDeliveryReport(SMSInOutBox smsInOutBox, out string errorMessage)
        {
            errorMessage = string.Empty;
            //تنظیمات مربوط به سیم کارت کاربر
            int batchCountDelivery = 1;
            // Up to 250 rows per fetch. The page argument stays 1, so each round asks for the
            // first page again, and the loop relies on what the repository returns next.
            int batchCount = 250;
            // Anything sent before midnight six days ago is refused. A null ActionDateTime
            // compares as false here and passes.
            if (((DateTime.Now).AddDays(-6).Date) > smsInOutBox.ActionDateTime)
            {
                errorMessage = "به علت اینکه مهلت یک هفته ای گرفتن گزارش پایان یافته است، امکان گرفتن گزارش تحویل  وجود ندارد";
                return false;
            }

            // Minutes since sending. A null ActionDateTime becomes DateTime.MinValue, which gives
            // a huge value that passes every wait check below.
            double savedTime = DateTime.Now.Subtract(smsInOutBox.ActionDateTime.GetValueOrDefault()).TotalMinutes;

            //بین چند نفر
            if ((smsInOutBox.Count > 100 && smsInOutBox.Count <= 10000) && savedTime < 60)
            {
                // 101 to 10000 recipients need 60 minutes, e.g. Count 500 sent 30 minutes ago is
                // refused.
                errorMessage = "برای گرفتن گزارش تحویل یک ساعت بعد از ارسال اقدام نمایید";
                return false;
            }

            //بین چند نفر
            if ((smsInOutBox.Count > 10000) && savedTime < 120)
            {
                // More than 10000 recipients need 120 minutes, e.g. Count 20000 sent 90 minutes
                // ago is refused.
                errorMessage = "برای گرفتن گزارش تحویل دو ساعت بعد از ارسال اقدام نمایید";
                return false;
            }

            //بین چند نفر
            if ((smsInOutBox.Count > 10 && smsInOutBox.Count <= 100) && savedTime < 5)
            {
                // 11 to 100 recipients need 5 minutes, e.g. Count 50 sent 3 minutes ago is
                // refused.
                errorMessage = "برای گرفتن گزارش تحویل حداقل پنج دقیقه بعد از ارسال اقدام نمایید";
                return false;
            }

            //تک نفر
            if (smsInOutBox.Count <= 10 && savedTime < 1)
            {
                // Up to 10 recipients need one minute. The tiers do not overlap, so at most one of
                // these checks can apply.
                errorMessage = "برای گرفتن گزارش تحویل حداقل یک دقیقه بعد از ارسال اقدام نمایید";
                return false;
            }

            var smsSetting_ownerId = _userRepository.GetTopParent(smsInOutBox.Users_ID_Creator);
            int smsSettingOwner;
            string simCardUrl;
            switch (smsSetting_ownerId)
            {
                case 2191:
                    smsSettingOwner = 2191;
                    simCardUrl = Helper.ZallazoSimcardApiUrl;
                    break;
                case 2201:
                    smsSettingOwner = 2201;
                    simCardUrl = Helper.ElvaTecSimcardApiUrl;
                    break;
                default:
                    errorMessage =
                        "بروز مشکل در گرفتن گزارش تحویل لطفا با پشتیانی تماس بگیرید";
                    string.Concat("صاحب تنظیمات سیم کارت مشخص نشده است ", DateTime.Now.ToPersianString("dddd d MMMM yy 'ساعت' HH:mm"));
                    return false;
            }
            try
            {

                //گرفتن ایدی های جدید
                var list = _smsInOutBoxDetailRepository.GetCandooBatcthForDelivery(smsInOutBox.ID, batchCountDelivery, batchCount).ToList();

                // اگر کاربر سیم کارت دایرکت کندو  را داشت
                string simCardUser = string.Empty;
                string simCardPassword = string.Empty;

                // Settings are read with fromCache: true, once for all rounds.
                var setting = _settingRepository.GetCandooSetting(smsSettingOwner, fromCache: true);
                bool isVip = false;

                // Unlike the single-pass method, the VIP check here does not also require the
                // Candoo provider.
                if (smsInOutBox.From == "SimCard")
                {
                    bool existSenderNumberPrefix;
                    // بررسی کارت های مورد نظر برای اینکه تحویل سریعتر صورت بگیرد
                    _smsLineRepository.GetSenderNumberInfo(smsInOutBoxId: smsInOutBox.ID,
                                    out existSenderNumberPrefix);
                    isVip = existSenderNumberPrefix;
                }

                simCardUser = setting.CandooUser;
                simCardPassword = setting.CandooPassword;

                var smsRoute = CommonHelper.GetSmsRoute(smsInOutBox.From);
                // Only four routes switch to the C2 credentials here; SimCard20000 keeps the
                // default pair.
                if (smsRoute == SMSRoutes.SimCard10000 || smsRoute == SMSRoutes.Simcards3000ch2 || smsRoute == SMSRoutes.Simcards2000ch2 || smsRoute == SMSRoutes.Simcard5000ch3)
                {
                    simCardUser = setting.CandooC2User;
                    simCardPassword = setting.CandooC2Password;
                }

                //هر بار چک کردن ای دی آخر آرایه جدید
                while (list.Any())
                {
                    // Each round builds a batch from the current rows, updates matches, and then
                    // fetches again. The loop ends only when a fetch returns no rows.
                    var batch = new RefItem[list.Count];
                    if (batch.Length > 0)
                    {
                        int i = 0;
                        foreach (SMSInOutBoxDetail item in list)
                        {
                            batch[i].Number = item.Number;
                            batch[i].RefId = item.RefId;
                            // Here the stored delivery value is cast to CandooSmsDelivery rather
                            // than SimCardSmsDelivery.
                            batch[i].CandooSmsDelivery = (CandooSmsDelivery)item.Delivery;
                            i++;
                        }
                        var smsInfo = new SmsInfo()
                        {
                            RefItems = batch,
                            vNumber = smsInOutBox.From,
                            SMSRoute = CommonHelper.GetSmsRoute(smsInOutBox.From)
                        };

                        // Skips the provider call for a batch in which the repository sees nothing
                        // still undelivered.
                        if (_smsInOutBoxRepository.ExistNotDeliveredInBatch(batch, (int)Domain.Enums.SimCardSmsProvider.Candoo, smsInfo.SMSRoute))
                        {
                            ArrayList lstStatus = Helper.GetCandooSmsStatus(smsInfo, simCardUser, simCardPassword, simCardUrl, isVip);
                            if (lstStatus.Count > 0)
                            {
                                var batchModelResult = new List<BatchDeliveryModel>();
                                foreach (var model in list)
                                {
                                    var searchNumber = model.Number.StartsWith("9") ? ("0" + model.Number) : model.Number;
                                    var status = lstStatus.ToArray().FirstOrDefault(x => ((ClsStatus.STC_SMSStatus)x).ReceiveNumber == searchNumber) as ClsStatus.STC_SMSStatus;
                                    if (status != null)
                                    {
                                        int val = status.DeliveryStatus.ToInt();
                                        batchModelResult.Add(new BatchDeliveryModel
                                        {
                                            Id = model.ID,
                                            DeliveryStatus = Convert.ToInt32(val)
                                        });
                                    }
                                }
                                // Uses the overload without provider name or 48-hour flag.
                                _smsInOutBoxDetailRepository.UpdateBatchDelivery(batchModelResult);

                            }
                        }
                    }

                    //هر بار چک کردن ای دی آخر آرایه جدید
                    list = _smsInOutBoxDetailRepository.GetCandooBatcthForDelivery(smsInOutBox.ID, batchCountDelivery, batchCount).ToList();
                }

                //پس دادن هزینه پیامک نا موفق به کاربر
                if (_smsInOutBoxRepository.SetRefundProcess(smsInOutBox.ID, true))
                {
                    // Refunds run only when SetRefundProcess returns true for the box.
                    DoRefundFaildSmsCost(smsInOutBox);
                }

                // The request flag is cleared only after every page has been processed.
                _smsInOutBoxRepository.SetDeliveryReportRequest(smsInOutBox.ID, false);
            }
            catch (Exception exx)
            {
                // If the report is already done despite the error, the refund check and flag
                // clearing still run. Otherwise a "Transaction (Process ID" text reruns the method
                // from its time checks onward.
                if (_smsInOutBoxRepository.DeliveryReportIsDone(smsInOutBox.ID))
                {
                    if (_smsInOutBoxRepository.SetRefundProcess(smsInOutBox.ID, true))
                    {
                        DoRefundFaildSmsCost(smsInOutBox);
                    }
                    _smsInOutBoxRepository.SetDeliveryReportRequest(smsInOutBox.ID, false);
                }
                else if (CommonHelper.GetExceptionErrorMessage(exx).Contains("Transaction (Process ID"))
                {
                    CandooPrepareDeliveryReport(smsInOutBox, out errorMessage);
                }

                string mess = string.Format("خطا در گزارش تحویل {2} ارسال با کد پیگیری {0} : {1}", smsInOutBox.ID, DateTime.Now.ToPersianString("dddd d MMMM yy 'ساعت' HH:mm"), (CommonHelper.GetSmsRoute(smsInOutBox.From).GetDescription()));
                QuickLog.Log(@"خطا در گزارش تحویل در متد SimCardPrepareDeliveryReport", mess,
                   QuickLog.TelegramLogger);
            }

            // Returns true after processing and after a handled exception; false comes only from
            // the checks above the try block.
            return true;
        }
    }
}
