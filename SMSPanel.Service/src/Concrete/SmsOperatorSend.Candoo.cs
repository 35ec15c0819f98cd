using System;
using System.Collections.Generic;
using SMSPanel.CandooWebService;
using SMSPanel.Domain.Models;
using SMSPanel.Service.Models;

namespace SMSPanel.Service.Concrete
{
    /// <summary>
    /// Candoo: the REST client CandooSmsManager (base address appSettings "CandooApiUrl") with the
    /// Candoo setting's account.
    /// </summary>
    public static partial class SmsOperatorSend
    {
        /// <summary>
        /// Sends smsInfo.Message to each of mobileNumbers from smsInfo.vNumber. Answers one entry per
        /// recipient Candoo answered: the number as sent and Candoo's message id (or its error code).
        /// </summary>
        public static IEnumerable<CandooSendResultModel> CandooGroupSend(string[] mobileNumbers, ref SmsInfo smsInfo, int smsInOutBoxId, CandooSetting candooSetting)
        {
            smsInfo.vUser = candooSetting.CandooUser;
            smsInfo.vPass = candooSetting.CandooPassword;
            try
            {
                return CandooSend(candooSetting.CandooUser, candooSetting.CandooPassword, smsInfo.vNumber, mobileNumbers, Repeat(smsInfo.Message, mobileNumbers.Length));
            }
            catch (Exception ex)
            {
                LogSendError("CandooGroupSend", smsInOutBoxId, ex);
                throw;
            }
        }

        /// <summary>
        /// Sends smsInfo.Contents[i] to smsInfo.MobileNumbers[i]; answers as CandooGroupSend.
        /// </summary>
        public static IEnumerable<CandooSendResultModel> CandooManyToManySend(ref ManyToManySmsInfo smsInfo, CandooSetting candooSetting)
        {
            smsInfo.vUser = candooSetting.CandooUser;
            smsInfo.vPass = candooSetting.CandooPassword;
            return CandooSend(candooSetting.CandooUser, candooSetting.CandooPassword, smsInfo.vNumber, smsInfo.MobileNumbers, smsInfo.Contents);
        }

        private static List<CandooSendResultModel> CandooSend(string user, string password, string sender, string[] mobileNumbers, string[] messages)
        {
            return RestSend(new CandooSmsManager(user, password), sender, mobileNumbers, messages,
                (mobile, id) => new CandooSendResultModel { Mobile = mobile, ID = id });
        }
    }
}
