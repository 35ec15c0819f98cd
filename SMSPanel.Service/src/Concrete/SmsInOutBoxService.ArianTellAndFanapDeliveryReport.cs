/*
 * Turns provider delivery reports into stored delivery statuses for a batch of outgoing SMS
 * details, with one method for the ArianTell gateway and one for Fanap. Each method looks up the
 * parent in/out box record from the first detail and sets aside details whose RefId calls for a
 * fixed status. It asks the provider about the rest by RefId and builds one BatchDeliveryModel per
 * detail ID. The combined list goes to UpdateBatchDelivery with the provider name and the 48-hour
 * flag, and the method returns true only when that update succeeds. On an exception it clears the
 * delivery report request flag if the report counts as done, logs a message and returns false;
 * errorMessage is always left empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SMSPanel.Domain.Models;
using SMSPanel.Service.Abstract;
using SMSPanel.Domain.Abstract;
using Hira.Gsm;
using SLS.SmartSms.Samples.Logic;
using Newtonsoft.Json;
using SMSPanel.Domain.Helpers;
using Dapper;
using SMSPanel.Common.Extensions;
using SMSPanel.Common;
using Exception = System.Exception;
using Slack.Services;
using ParallelTask = System.Threading.Tasks;
using SMSPanel.Domain.Enums;
using SMSPanel.ArianTellWebService.Models;
using System.Data;

namespace SMSPanel.Service.Concrete
{
    public partial class SmsInOutBoxService : ISmsInOutBoxService
    {
        /// <summary>
        /// Only the first detail's SMSInOutBox_ID is used, both for the record lookup and for the
        /// error path, so the list is treated as belonging to one in/out box record.
        /// </summary>
        public bool ArianTellPrepareDeliveryReport(List<SMSInOutBoxDetailDeliveryModel> list, bool is48HourDelivery, out string errorMessage)
        {
            errorMessage = string.Empty;
            var smsInOutBoxObj = _smsInOutBoxRepository.GetByID(list.Select(f => f.SMSInOutBox_ID).FirstOrDefault());

            var needToCallDelivery = false;

            var arianTellGatewayId = 2201;
            try
            {
                string arianTellUsername = string.Empty;
                string arianTellPassword = string.Empty;
                // The gateway id 2201 is passed with true to fetch the stored ArianTell
                // credentials that build the web service client below.
                var setting = _settingRepository.GetArianTellSetting(arianTellGatewayId, true);
                arianTellUsername = setting.ArianTellUser;
                arianTellPassword = setting.ArianTellPassword;

                var arianTellSmsManager = new ArianTellWebService.ArianTellSmsManager(arianTellUsername, arianTellPassword);

                // Where binds to the list object given now, so after list is reassigned below
                // these queries still enumerate the original details. Details with RefId -8, -24
                // or -12 are never sent to the provider.
                var bedehkaranList = list.Where(l => l.RefId == "-8" || l.RefId == "-24" || l.RefId == "-12");

                var bedehkaranGuaranteedMessageList = list.Where(l => l.RefId == Helper.BedehkaranGuaranteedMessageRefId);
                // Except yields each distinct element once, so repeated details are also collapsed
                // here.
                list = list.Except(bedehkaranList).Except(bedehkaranGuaranteedMessageList).ToList();

                // A batch made only of guaranteed-message details still gets stored here.
                if (list.Any() || bedehkaranList.Any() || bedehkaranGuaranteedMessageList.Any())
                {
                    List<BatchDeliveryModel> batchDeliveryModelList = new List<BatchDeliveryModel>();
                    // Task.Run(...).Result blocks until the call ends, and a failure arrives as an
                    // AggregateException caught below. GetDelivery still runs when only set-aside
                    // details exist, with an empty RefId list.
                    ArianTellDeliveryResponseModel response = System.Threading.Tasks.Task.Run(() =>
                         arianTellSmsManager.GetDelivery(list.Select(s => s.RefId).ToList(), "token"))
                      .Result;
                    // Any code other than the successful one sends control to the else branch,
                    // where every remaining detail is marked Timeout.
                    if (response.resultCode == ArianTellApiRecursiveCodeEnum.SuccessfulRecursive.GetValue())
                    {
                        foreach (var deliveryModel in response.data)
                        {
                            // Response entries with unknown ids are skipped. If two details share
                            // a RefId, only the first one's ID receives the status, and details
                            // missing from the response get no entry at all.
                            if (list.Any(l => l.RefId == deliveryModel.id))
                            {
                                batchDeliveryModelList.Add(new BatchDeliveryModel
                                {
                                    Id = list.Where(l => l.RefId == deliveryModel.id).Select(l => l.ID).FirstOrDefault(),
                                    DeliveryStatus = deliveryModel.deliveryStatus
                                });
                            }
                        }
                    }
                    else
                        batchDeliveryModelList = list.Select(s => new BatchDeliveryModel
                        {
                            Id = s.ID,
                            DeliveryStatus = ArianTellSmsDelivery.Timeout.GetValue()
                        }).ToList();

                    if (bedehkaranList.Any())
                    {
                        foreach (var bedehkaran in bedehkaranList)
                        {
                            // RefId -8 maps to Delivered, while -24 and -12 map to Filtered,
                            // without any provider call.
                            batchDeliveryModelList.Add(new BatchDeliveryModel() { Id = bedehkaran.ID, DeliveryStatus = bedehkaran.RefId == "-8" ? ArianTellSmsDelivery.Delivered.GetValue() : ArianTellSmsDelivery.Filtered.GetValue() });
                        }
                    }
                    if (bedehkaranGuaranteedMessageList.Any())
                    {
                        foreach (var bedehkaran in bedehkaranGuaranteedMessageList)
                        {
                            // Guaranteed-message details are stored as
                            // PagerMessageStatusMoreThan4HourReceived.
                            batchDeliveryModelList.Add(new BatchDeliveryModel() { Id = bedehkaran.ID, DeliveryStatus = ArianTellSmsDelivery.PagerMessageStatusMoreThan4HourReceived.GetValue() });
                        }
                    }
                    // The result of this update alone decides the return value; if an exception is
                    // thrown, the method returns false.
                    if (_smsInOutBoxDetailRepository.UpdateBatchDelivery(batchDeliveryModelList, "ArianTell", is48HourDelivery))
                    {
                        needToCallDelivery = true;
                    }
                }
            }
            catch (Exception)
            {
                // The request flag is reset to false only when DeliveryReportIsDone reports true
                // for the record.
                if (_smsInOutBoxRepository.DeliveryReportIsDone(smsInOutBoxObj.ID))
                {
                    _smsInOutBoxRepository.SetDeliveryReportRequest(smsInOutBoxObj.ID, false);
                }
                // Placeholder {0} is the record ID, {1} is the current time formatted by
                // ToPersianString, and {2} is the route description derived from the sender.
                var message = string.Format("خطا در گزارش تحویل {2} ارسال با کد پیگیری {0} : {1}",
                           smsInOutBoxObj.ID, DateTime.Now.ToPersianString("dddd d MMMM yy 'ساعت' HH:mm"), CommonHelper.GetSmsRoute(smsInOutBoxObj.From).GetDescription());
                QuickLog.Log("خطا در گزارش تحویل در متد ArianTellPrepareDeliveryReport", message, "");
            }
            return needToCallDelivery;
        }
        public bool FanapPrepareDeliveryReport(List<SMSInOutBoxDetailDeliveryModel> list, bool is48HourDelivery, out string errorMessage)
        {
            errorMessage = string.Empty;
            var smsInOutBoxObj = _smsInOutBoxRepository.GetByID(list.Select(f => f.SMSInOutBox_ID).FirstOrDefault());

            var needToCallDelivery = false;

            try
            {
                // No settings lookup is needed here. Only the guaranteed-message RefId is split
                // off; RefIds such as -8 go to the provider like any other.
                var fanapSmsManager = new FanapWebService.Services.FanapSmsManager();
                var bedehkaranGuaranteedMessageList = (list.Where(l => l.RefId == Helper.BedehkaranGuaranteedMessageRefId)).ToList();
                list = list.Except(bedehkaranGuaranteedMessageList).ToList();


                // A batch made only of guaranteed-message details still gets stored here, as in
                // the ArianTell method.
                if (list.Any() || bedehkaranGuaranteedMessageList.Any())
                {
                    List<BatchDeliveryModel> batchDeliveryModelList = new List<BatchDeliveryModel>();
                    IEnumerable<FanapWebService.Dtos.DeliveryData> response = System.Threading.Tasks.Task.Run(() =>
                        fanapSmsManager.GetDelivery(list.Select(s => s.RefId).ToArray()))
                      .Result;

                    // A null or empty response marks every remaining detail Timeout, which leaves
                    // the remainder step below with nothing to add.
                    if (response != null && response.Any())
                    {

                        foreach (var deliveryModel in response)
                        {
                            if (list.Any(l => l.RefId == deliveryModel.RefId))
                            {
                                batchDeliveryModelList.Add(new BatchDeliveryModel
                                {
                                    Id = list.Where(l => l.RefId == deliveryModel.RefId).Select(l => l.ID).FirstOrDefault(),
                                    DeliveryStatus = deliveryModel.Status
                                });
                            }
                        }
                    }
                    else
                        batchDeliveryModelList = list.Select(s => new BatchDeliveryModel
                        {
                            Id = s.ID,
                            DeliveryStatus = FanapDeliveryStatus.Timeout.GetValue()
                        }).ToList();

                    if (bedehkaranGuaranteedMessageList.Any())
                    {
                        foreach (var item in bedehkaranGuaranteedMessageList)
                        {
                            batchDeliveryModelList.Add(new BatchDeliveryModel() { Id = item.ID, DeliveryStatus = FanapDeliveryStatus.PagerMessageStatusMoreThan4HourReceived.GetValue() });
                        }
                    }

                    // Example: details 5 and 6 share RefId "x" and the response holds "x" once.
                    // Detail 5 gets the provider status, while 6 is missing from the batch list
                    // and becomes Filtered here, as does any detail absent from the response.
                    var remainedIdList = list.Select(l => l.ID).ToList().Except(batchDeliveryModelList.Select(d => d.Id).ToList());
                    if (remainedIdList.Any())
                    {
                        foreach (var element in remainedIdList)
                        {
                            batchDeliveryModelList.Add(new BatchDeliveryModel
                            {
                                Id = element,
                                DeliveryStatus = FanapDeliveryStatus.Filtered.GetValue()
                            });
                        }
                    }

                    // The "Fanap" name and the 48-hour flag go with the batch, and success alone
                    // sets the return value to true.
                    if (_smsInOutBoxDetailRepository.UpdateBatchDelivery(batchDeliveryModelList, "Fanap", is48HourDelivery))
                    {
                        needToCallDelivery = true;
                    }
                }
            }
            catch (Exception)
            {
                if (_smsInOutBoxRepository.DeliveryReportIsDone(smsInOutBoxObj.ID))
                {
                    _smsInOutBoxRepository.SetDeliveryReportRequest(smsInOutBoxObj.ID, false);
                }
                var message = string.Format("خطا در گزارش تحویل {2} ارسال با کد پیگیری {0} : {1}",
                           smsInOutBoxObj.ID, DateTime.Now.ToPersianString("dddd d MMMM yy 'ساعت' HH:mm"), CommonHelper.GetSmsRoute(smsInOutBoxObj.From).GetDescription());
                QuickLog.Log("خطا در گزارش تحویل در متد FanapPrepareDeliveryReport", message, "");
            }

            return needToCallDelivery;
        }

    }
}
