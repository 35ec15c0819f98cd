using System.Threading.Tasks;

namespace SMSPanel.ZarinCallWebService
{
    /// <summary>
    /// Voices uploaded to ZarinCall.
    /// </summary>
    public class ZarinCallVoiceManager
    {
        /// <summary>
        /// Reads the status and length of one uploaded voice from {ZarinCallApiUrl}/voices/{voiceId}.
        /// </summary>
        public Task<ZarinCallResponseModel<ZarinCallVoiceInfoModel>> GetVoiceInformation(string voiceId)
        {
            return ZarinCallApi.Get<ZarinCallVoiceInfoModel>("voices", voiceId);
        }
    }
}
