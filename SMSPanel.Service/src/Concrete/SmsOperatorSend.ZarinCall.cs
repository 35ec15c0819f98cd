using System;
using SMSPanel.Common;
using SMSPanel.Domain.Models;
using SMSPanel.Service.Models;
using SMSPanel.ZarinCallWebService;

namespace SMSPanel.Service.Concrete
{
    /// <summary>
    /// ZarinCall voice messages: ZarinCallSendManager (base address and token appSettings
    /// "ZarinCallApiUrl" and "ZarinCallApiToken").
    /// </summary>
    public static partial class SmsOperatorSend
    {
        /// <summary>
        /// Sends the voice voiceSMSInfo.VoiceId as a call to each of mobileNumbers, with
        /// interactiveNumber as the key the listener may press (0: none). MessageID is ZarinCall's id
        /// of the voice send. A failed call or an answer without an id gives no MessageID and the
        /// reason in ErrorMessage, which the caller retries on.
        /// </summary>
        public static ZarinCallResultModel ZarinCallGroupSend(string[] mobileNumbers, int smsInOutBoxId, ref VoiceSMSInfo voiceSMSInfo, int interactiveNumber)
        {
            var result = new ZarinCallResultModel();
            try
            {
                var response = new ZarinCallSendManager().SendMessage(voiceSMSInfo.VoiceId, mobileNumbers, interactiveNumber).GetAwaiter().GetResult();
                result.MessageID = response.Data?.MessageId;
                if (string.IsNullOrEmpty(result.MessageID))
                    result.ErrorMessage = "ZarinCall answered no message id for voice " + voiceSMSInfo.VoiceId;
            }
            catch (Exception ex)
            {
                LogSendError("ZarinCallGroupSend", smsInOutBoxId, ex);
                result.ErrorMessage = ex.Message;
            }

            return result;
        }
    }
}
