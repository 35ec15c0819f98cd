using System;
using System.Collections.Generic;
using SMSPanel.ArianTellWebService;
using SMSPanel.Domain.Models;
using SMSPanel.Service.Models;

namespace SMSPanel.Service.Concrete
{
    /// <summary>
    /// ArianTell: the REST client ArianTellSmsManager (base address appSettings "ArianTellApiUrl")
    /// with the ArianTell setting's account.
    /// </summary>
    public static partial class SmsOperatorSend
    {
        /// <summary>
        /// Sends smsInfo.Message to each of mobileNumbers from smsInfo.vNumber. Answers one entry per
        /// recipient ArianTell answered: the number as sent and ArianTell's message id (or its error
        /// code).
        /// </summary>
        public static IEnumerable<ArianTellsendResultModel> ArianTellGroupSend(string[] mobileNumbers, ref SmsInfo smsInfo, int smsInOutBoxId, ArianTellSetting arianTellSetting)
        {
            smsInfo.vUser = arianTellSetting.ArianTellUser;
            smsInfo.vPass = arianTellSetting.ArianTellPassword;
            try
            {
                return ArianTellSend(arianTellSetting.ArianTellUser, arianTellSetting.ArianTellPassword, smsInfo.vNumber, mobileNumbers, Repeat(smsInfo.Message, mobileNumbers.Length));
            }
            catch (Exception ex)
            {
                LogSendError("ArianTellGroupSend", smsInOutBoxId, ex);
                throw;
            }
        }

        /// <summary>
        /// Sends smsInfo.Contents[i] to smsInfo.MobileNumbers[i]; answers as ArianTellGroupSend.
        /// </summary>
        public static IEnumerable<ArianTellsendResultModel> ArianTellManyToManySend(ref ManyToManySmsInfo smsInfo, ArianTellSetting arianTellSetting)
        {
            smsInfo.vUser = arianTellSetting.ArianTellUser;
            smsInfo.vPass = arianTellSetting.ArianTellPassword;
            return ArianTellSend(arianTellSetting.ArianTellUser, arianTellSetting.ArianTellPassword, smsInfo.vNumber, smsInfo.MobileNumbers, smsInfo.Contents);
        }

        private static List<ArianTellsendResultModel> ArianTellSend(string user, string password, string sender, string[] mobileNumbers, string[] messages)
        {
            return RestSend(new ArianTellSmsManager(user, password), sender, mobileNumbers, messages,
                (mobile, id) => new ArianTellsendResultModel { Mobile = mobile, ID = id });
        }
    }
}
