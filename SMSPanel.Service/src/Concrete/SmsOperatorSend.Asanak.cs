using System;
using System.Linq;
using SMSPanel.Common;
using SMSPanel.Domain.Models;
using SMSPanel.Service.AsanakWebService;

namespace SMSPanel.Service.Concrete
{
    /// <summary>
    /// Asanak: the SOAP client CompositeSmsGatewayClient, whose endpoint the application
    /// configuration names, with the Asanak setting's user and password as the user credential.
    /// </summary>
    public static partial class SmsOperatorSend
    {
        private const int AsanakGsmEncoding = 0;
        private const int AsanakUnicodeEncoding = 8;

        /// <summary>
        /// Sends smsInfo.Message to each of mobileNumbers; the answer's msgIdArray has one value per
        /// number (a message id above 100, 20 for an invalid number, another code for a refusal)
        /// and errorMsg the reason of a refusal. hasNoResult is set when the call failed after the
        /// request went out, so whether Asanak took the messages is unknown: the failure is logged
        /// and null is answered, and the callers then neither retry (which could send twice) nor
        /// apply results.
        /// </summary>
        public static sendSmsResponse AsanakGroupSend(string[] mobileNumbers, ref SmsInfo smsInfo, AsanakSetting asanakSetting, out bool hasNoResult)
        {
            smsInfo.vUser = asanakSetting.User;
            smsInfo.vPass = asanakSetting.Password;
            smsInfo.vNumber = SenderNumber(smsInfo.vNumber, asanakSetting.DefaultNumber);

            var count = mobileNumbers.Length;
            var orderIds = smsInfo.Ids != null && smsInfo.Ids.Length == count ? smsInfo.Ids.Select(x => x.ToString()).ToArray() : null;

            return AsanakSend(asanakSetting, Repeat(smsInfo.vNumber, count), mobileNumbers, Repeat(smsInfo.Message, count), orderIds, out hasNoResult);
        }

        /// <summary>
        /// Sends smsInfo.Contents[i] to smsInfo.MobileNumbers[i]; answers as AsanakGroupSend.
        /// </summary>
        public static sendSmsResponse AsanakManyToManySend(ref ManyToManySmsInfo smsInfo, AsanakSetting asanakSetting, out bool hasNoResult)
        {
            smsInfo.vUser = asanakSetting.User;
            smsInfo.vPass = asanakSetting.Password;
            smsInfo.vNumber = SenderNumber(smsInfo.vNumber, asanakSetting.DefaultNumber);

            var count = smsInfo.MobileNumbers.Length;
            var orderIds = smsInfo.Ids != null && smsInfo.Ids.Length == count ? smsInfo.Ids.Select(x => x.ToString()).ToArray() : null;

            return AsanakSend(asanakSetting, Repeat(smsInfo.vNumber, count), smsInfo.MobileNumbers, smsInfo.Contents, orderIds, out hasNoResult);
        }

        private static sendSmsResponse AsanakSend(AsanakSetting asanakSetting, string[] senders, string[] mobileNumbers, string[] messages, string[] orderIds, out bool hasNoResult)
        {
            hasNoResult = false;
            var credential = new userCredential { username = asanakSetting.User, password = asanakSetting.Password };
            var encodings = messages.Select(x => IsUnicode(x) ? AsanakUnicodeEncoding : AsanakGsmEncoding).ToArray();

            var client = new CompositeSmsGatewayClient();
            try
            {
                var result = client.sendSms(credential, senders, mobileNumbers, messages, encodings, orderIds);
                client.Close();

                if (result == null)
                {
                    hasNoResult = true;
                    QuickLog.Log("AsanakSend", "Asanak answered no result, sender " + senders.FirstOrDefault(), "");
                    return null;
                }

                return new sendSmsResponse(result);
            }
            catch (Exception ex)
            {
                client.Abort();
                hasNoResult = true;
                QuickLog.Log("AsanakSend", "sender " + senders.FirstOrDefault() + " , " + QuickLog.GetExceptionErrorMessage(ex), "");
                return null;
            }
        }
    }
}
