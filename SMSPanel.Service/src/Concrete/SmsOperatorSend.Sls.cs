using System;
using SLS.SmartSms.Samples.Logic;
using SMSPanel.Domain.Models;
using SMSPanel.Service.Models;

namespace SMSPanel.Service.Concrete
{
    /// <summary>
    /// SLS: the carrier's library SmsWebService (XMS requests through the SOAP client whose
    /// endpoint the application configuration names), with the SLS setting's user id and password.
    /// A refusal comes back as XmsResponseException, which the callers handle themselves.
    /// </summary>
    public static partial class SmsOperatorSend
    {
        /// <summary>
        /// One number goes as a simple send (SimpleSendSmsModel, with its own sms id and status);
        /// more than one as a bulk send of the one text to all of them (BulkSendSmsModel, one sms id
        /// for the whole send).
        /// </summary>
        public static SlsSendResultModel SlsGroupSend(int smsInOutBoxId, string[] mobileNumbers, ref SmsInfo smsInfo, SlsSetting slsSetting)
        {
            smsInfo.vUser = slsSetting.UserId.ToString();
            smsInfo.vPass = slsSetting.Password;
            smsInfo.vNumber = SenderNumber(smsInfo.vNumber, slsSetting.DefaultNumber);

            var result = new SlsSendResultModel { IsBulk = mobileNumbers.Length > 1, IsManyToMany = false };
            try
            {
                if (result.IsBulk)
                {
                    result.BulkSendSmsModel = SmsWebService.BulkSend(slsSetting.UserId, slsSetting.Password, new BulkSendSmsRequestModel
                    {
                        Message = smsInfo.Message,
                        Originator = smsInfo.vNumber,
                        Recipients = mobileNumbers
                    });
                }
                else
                {
                    var answers = SmsWebService.SendSms(slsSetting.UserId, slsSetting.Password, smsInfo.vNumber, mobileNumbers, new[] { smsInfo.Message });
                    result.SimpleSendSmsModel = answers.Count > 0 ? answers[0] : null;
                }
            }
            catch (Exception ex)
            {
                LogSendError("SlsGroupSend", smsInOutBoxId, ex);
                throw;
            }

            return result;
        }

        /// <summary>
        /// Sends smsInfo.Contents[i] to smsInfo.MobileNumbers[i] in one request; the answer has one
        /// SimpleSendSmsModel per message, which the result handler matches by mobile.
        /// </summary>
        public static SlsSendResultModel SlsManyToManySend(ref ManyToManySmsInfo smsInfo, SlsSetting slsSetting)
        {
            smsInfo.vUser = slsSetting.UserId.ToString();
            smsInfo.vPass = slsSetting.Password;
            smsInfo.vNumber = SenderNumber(smsInfo.vNumber, slsSetting.DefaultNumber);

            return new SlsSendResultModel
            {
                IsBulk = false,
                IsManyToMany = true,
                ManyToManySendSmsModel = SmsWebService.SendSms(slsSetting.UserId, slsSetting.Password, smsInfo.vNumber, smsInfo.MobileNumbers, smsInfo.Contents)
            };
        }
    }
}
