using System;
using System.Collections.Generic;
using SMSPanel.FanapWebService.Services;
using SMSPanel.Domain.Models;
using SMSPanel.Service.Models;

namespace SMSPanel.Service.Concrete
{
    /// <summary>
    /// Fanap: the REST client FanapSmsManager, whose base address and access token are the
    /// appSettings "FanapApiUrl" and "FanapApiToken" (one panel account, so no setting is
    /// passed).
    /// </summary>
    public static partial class SmsOperatorSend
    {
        /// <summary>
        /// Sends smsInfo.Message to each of mobileNumbers from smsInfo.vNumber. Answers one entry per
        /// recipient Fanap answered: the number as sent and Fanap's message id (or its error
        /// code).
        /// </summary>
        public static IEnumerable<FanapSendResultModel> FanapGroupSend(string[] mobileNumbers, ref SmsInfo smsInfo, int smsInOutBoxId)
        {
            try
            {
                return FanapSend(smsInfo.vNumber, mobileNumbers, Repeat(smsInfo.Message, mobileNumbers.Length));
            }
            catch (Exception ex)
            {
                LogSendError("FanapGroupSend", smsInOutBoxId, ex);
                throw;
            }
        }

        /// <summary>
        /// Sends smsInfo.Contents[i] to smsInfo.MobileNumbers[i]; answers as FanapGroupSend.
        /// </summary>
        public static IEnumerable<FanapSendResultModel> FanapManyToManySend(ref ManyToManySmsInfo smsInfo)
        {
            return FanapSend(smsInfo.vNumber, smsInfo.MobileNumbers, smsInfo.Contents);
        }

        private static List<FanapSendResultModel> FanapSend(string sender, string[] mobileNumbers, string[] messages)
        {
            return RestSend(new FanapSmsManager(), sender, mobileNumbers, messages,
                (mobile, id) => new FanapSendResultModel { Mobile = mobile, ID = id });
        }
    }
}
