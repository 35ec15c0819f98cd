using System.Collections.Generic;
using System.Threading.Tasks;

namespace SMSPanel.ZarinCallWebService
{
    /// <summary>
    /// Voice messages sent through ZarinCall.
    /// </summary>
    public class ZarinCallSendManager
    {
        /// <summary>
        /// Sends the uploaded voice voiceId as a call to each of mobiles with one POST to
        /// {ZarinCallApiUrl}/messages. interactiveNumber is the key the listener may press to
        /// answer, 0 for a voice without one. Data.MessageId is the id of the new voice send.
        /// </summary>
        public Task<ZarinCallResponseModel<ZarinCallSendResultModel>> SendMessage(string voiceId, IList<string> mobiles, int interactiveNumber)
        {
            return ZarinCallApi.Post<ZarinCallSendResultModel>("messages", new
            {
                voiceId = voiceId,
                recipients = mobiles,
                interactiveNumber = interactiveNumber
            });
        }

        /// <summary>
        /// Reads the state and recipient counts of one voice send from
        /// {ZarinCallApiUrl}/messages/{messageId}.
        /// </summary>
        public Task<ZarinCallResponseModel<ZarinCallMessageInfoModel>> GetMessage(string messageId)
        {
            return ZarinCallApi.Get<ZarinCallMessageInfoModel>("messages", messageId);
        }
    }
}
