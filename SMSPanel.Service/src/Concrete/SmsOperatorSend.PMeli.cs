using System;
using System.Collections.Generic;
using SMSPanel.Domain.Models;
using SMSPanel.PMeliWebService;
using SMSPanel.Service.Models;

namespace SMSPanel.Service.Concrete
{
    /// <summary>
    /// PMeli: the REST client PMeliSmsManager (base address appSettings "PMeliApiUrl"). Group sends
    /// use the PMeli setting's account, many-to-many sends the PMeli account of the SIM card
    /// setting, as their callers pass them.
    /// </summary>
    public static partial class SmsOperatorSend
    {
        /// <summary>
        /// Sends smsInfo.Message to each of mobileNumbers from smsInfo.vNumber. Answers one entry per
        /// recipient PMeli answered: the number as sent and PMeli's message id (or its error code).
        /// </summary>
        public static IEnumerable<PMeliSendResultModel> PMeliGroupSend(string[] mobileNumbers, ref SmsInfo smsInfo, int smsInOutBoxId, PMeliSetting pMeliSetting)
        {
            smsInfo.vUser = pMeliSetting.PMeliUser;
            smsInfo.vPass = pMeliSetting.PMeliPassword;
            try
            {
                return PMeliSend(pMeliSetting.PMeliUser, pMeliSetting.PMeliPassword, smsInfo.vNumber, mobileNumbers, Repeat(smsInfo.Message, mobileNumbers.Length));
            }
            catch (Exception ex)
            {
                LogSendError("PMeliGroupSend", smsInOutBoxId, ex);
                throw;
            }
        }

        /// <summary>
        /// Sends smsInfo.Contents[i] to smsInfo.MobileNumbers[i]; answers as PMeliGroupSend.
        /// </summary>
        public static IEnumerable<PMeliSendResultModel> PMeliManyToManySend(ref ManyToManySmsInfo smsInfo, SimCardSetting simCardSetting)
        {
            smsInfo.vUser = simCardSetting.PMeliUser;
            smsInfo.vPass = simCardSetting.PMeliPassword;
            return PMeliSend(simCardSetting.PMeliUser, simCardSetting.PMeliPassword, smsInfo.vNumber, smsInfo.MobileNumbers, smsInfo.Contents);
        }

        private static List<PMeliSendResultModel> PMeliSend(string user, string password, string sender, string[] mobileNumbers, string[] messages)
        {
            return RestSend(new PMeliSmsManager(user, password), sender, mobileNumbers, messages,
                (mobile, id) => new PMeliSendResultModel { Mobile = mobile, ID = id });
        }
    }
}
