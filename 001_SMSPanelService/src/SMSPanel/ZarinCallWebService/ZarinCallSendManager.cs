using System.Threading.Tasks;

namespace SMSPanel.ZarinCallWebService
{
    /// <summary>
    /// Voice messages sent through ZarinCall.
    /// </summary>
    public class ZarinCallSendManager
    {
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
