using System;
using System.Collections.Generic;
using System.Linq;
using SMSPanel.Common;
using SMSPanel.Common.Extensions;
using SMSPanel.Domain.Concrete;
using SMSPanel.Domain.Enums;
using SMSPanel.Domain.Helpers;
using SMSPanel.Domain.Models;
using SMSPanel.Service.Abstract;

namespace SMSPanel.Service.Concrete
{
    public partial class SmsInOutBoxService : ISmsInOutBoxService
    {
        #region IncomingMessages
        /// <summary>
        /// Takes one message that an operator delivered to a line: strTo is the line that received
        /// it, strFrom the mobile that sent it. A remote command ("@credit", "@send@...") is run
        /// by ManageSmsCommand, which replies to the sender and stores the text in the line
        /// owner's inbox; any other text is stored in the line owner's inbox only. A message to a
        /// line with no owner is dropped after logging. smsCodeReaderStatus is the status the
        /// caller read for the message, taken with the same default as DoSimpleSendSms; the
        /// handling here does not depend on it. Failures are logged, not thrown.
        /// </summary>
        public void ManageIncomingMessagesFromOperators(string strTo, string strFrom, string txtMessage, int smsCodeReaderStatus = 0)
        {
            var lineNumber = (strTo ?? string.Empty).Trim();
            var mobile = (strFrom ?? string.Empty).Trim();
            var receiveText = txtMessage ?? string.Empty;
            try
            {
                if (ManageSmsCommand.IsCommand(receiveText))
                {
                    // ManageSmsCommand also needs the setting values, which this service holds no
                    // repository for; it gets its own on a context of its own.
                    using (var smsPanelContext = new SmsPanelContext())
                    using (var smsCommand = new ManageSmsCommand(_userLineRepository, _smsInOutBoxRepository, _userRepository, this,
                               _transactionRepository, mobile, lineNumber, receiveText, _settingRepository,
                               new EFSettingValueRepository(smsPanelContext)))
                    {
                        smsCommand.Manage();
                    }

                    return;
                }

                var lineOwnerUserId = _userLineRepository.GetLineOwnerByNumber(mobile, lineNumber);
                if (lineOwnerUserId == null)
                {
                    QuickLog.Log("ManageIncomingMessagesFromOperators NoLineOwner", $"To : {lineNumber} , From : {mobile}", "");
                    return;
                }

                _smsInOutBoxRepository.SmsInBoxInsert(lineOwnerUserId.Value, null, receiveText, mobile, lineNumber, null);
            }
            catch (Exception ex)
            {
                QuickLog.Log("ManageIncomingMessagesFromOperators Error",
                    $"To : {lineNumber} , From : {mobile} , ErrMsg : {CommonHelper.GetExceptionErrorMessage(ex)}", "");
            }
        }
        #endregion

        #region PMeli-PrepareDeliveryReport
        /// <summary>
        /// Asks PMeli for the delivery status of every detail in list, by the message id PMeli gave
        /// each one at send time, and stores them in one batch. When PMeli answers nothing, every
        /// queried detail is stored as Unknown. Returns true only when the batch update succeeds.
        /// errorMessage is always empty.
        /// </summary>
        public bool PmeliPrepareDeliveryReport(List<SMSInOutBoxDetailDeliveryModel> list, bool is48HourDelivery, out string errorMessage)
        {
            errorMessage = string.Empty;
            // The parent box is taken from the first detail; the catch block relies on it.
            var smsInOutBoxObj = _smsInOutBoxRepository.GetByID(list.Select(f => f.SMSInOutBox_ID).FirstOrDefault());

            var needToCallDelivery = false;

            // The PMeli account is kept only for this top parent (see GetPMeliSetting).
            var pmeliGatewayId = (int)Enums.SuperParentId.Moshaveran;
            try
            {
                var setting = _settingRepository.GetPMeliSetting(pmeliGatewayId, true);
                var pmeliDeliveryManager = new PMeliWebService.PMeliDeliveryManager(setting.PMeliUser, setting.PMeliPassword);

                if (list.Any())
                {
                    List<BatchDeliveryModel> batchDeliveryModelList = new List<BatchDeliveryModel>();
                    // Task.Run with .Result blocks this thread until the gateway answers; any
                    // fault surfaces as an AggregateException and is handled by the catch below.
                    List<PMeliWebService.PMeliDeliveryResponseModel> response = System.Threading.Tasks.Task.Run(() =>
                            pmeliDeliveryManager.GetDelivery(list.Select(s => s.RefId).ToList()))
                        .Result;

                    if (response != null && response.Any())
                    {
                        foreach (var deliveryModel in response)
                        {
                            // The match is by RefId only; if two details share a RefId only the
                            // first one's ID gets the status.
                            if (list.Any(l => l.RefId == deliveryModel.Id))
                            {
                                batchDeliveryModelList.Add(new BatchDeliveryModel
                                {
                                    Id = list.Where(l => l.RefId == deliveryModel.Id).Select(l => l.ID).FirstOrDefault(),
                                    DeliveryStatus = deliveryModel.Status
                                });
                            }
                        }
                    }
                    else
                        batchDeliveryModelList = list.Select(s => new BatchDeliveryModel
                        {
                            Id = s.ID,
                            DeliveryStatus = PMeliSmsDelivery.Unknown.GetValue()
                        }).ToList();

                    if (_smsInOutBoxDetailRepository.UpdateBatchDelivery(batchDeliveryModelList, "PMeli", is48HourDelivery))
                    {
                        needToCallDelivery = true;
                    }
                }
            }
            catch (Exception)
            {
                // On any failure the report request flag is cleared only when the report was
                // already marked done, so the box can be requested again.
                if (_smsInOutBoxRepository.DeliveryReportIsDone(smsInOutBoxObj.ID))
                {
                    _smsInOutBoxRepository.SetDeliveryReportRequest(smsInOutBoxObj.ID, false);
                }
                var message = string.Format("خطا در گزارش تحویل {2} ارسال با کد پیگیری {0} : {1}",
                           smsInOutBoxObj.ID, DateTime.Now.ToPersianString("dddd d MMMM yy 'ساعت' HH:mm"), CommonHelper.GetSmsRoute(smsInOutBoxObj.From).GetDescription());
                QuickLog.Log("خطا در گزارش تحویل در متد PmeliPrepareDeliveryReport", message, "");
            }

            return needToCallDelivery;
        }
        #endregion
    }
}
