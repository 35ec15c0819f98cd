using System;
using System.Collections.Generic;
using SMSPanel.ArmaghanWebService;
using SMSPanel.Domain.Models;
using SMSPanel.Service.Models;

namespace SMSPanel.Service.Concrete
{
    /// <summary>
    /// Armaghan: the REST client ArmaghanSmsManager, whose base address and API key are the
    /// appSettings "ArmaghanApiUrl" and "ArmaghanApiKey" (one panel account, so no setting is
    /// passed).
    /// </summary>
    public static partial class SmsOperatorSend
    {
        /// <summary>
        /// Sends smsInfo.Message to each of mobileNumbers from smsInfo.vNumber. Answers one entry per
        /// recipient Armaghan answered: the number as sent and Armaghan's message id (or its error
        /// code).
        /// </summary>
        public static IEnumerable<ArmaghansendResultModel> ArmaghanGroupSend(string[] mobileNumbers, ref SmsInfo smsInfo, int smsInOutBoxId)
        {
            try
            {
                return ArmaghanSend(smsInfo.vNumber, mobileNumbers, Repeat(smsInfo.Message, mobileNumbers.Length));
            }
            catch (Exception ex)
            {
                LogSendError("ArmaghanGroupSend", smsInOutBoxId, ex);
                throw;
            }
        }

        /// <summary>
        /// Sends smsInfo.Contents[i] to smsInfo.MobileNumbers[i]; answers as ArmaghanGroupSend.
        /// </summary>
        public static IEnumerable<ArmaghansendResultModel> ArmaghanManyToManySend(ref ManyToManySmsInfo smsInfo)
        {
            return ArmaghanSend(smsInfo.vNumber, smsInfo.MobileNumbers, smsInfo.Contents);
        }

        private static List<ArmaghansendResultModel> ArmaghanSend(string sender, string[] mobileNumbers, string[] messages)
        {
            return RestSend(new ArmaghanSmsManager(), sender, mobileNumbers, messages,
                (mobile, id) => new ArmaghansendResultModel { Mobile = mobile, ID = id });
        }
    }
}
