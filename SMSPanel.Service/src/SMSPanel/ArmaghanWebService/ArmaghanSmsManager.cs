using System.Collections.Generic;
using System.Threading.Tasks;
using SMSPanel.Common;

namespace SMSPanel.ArmaghanWebService
{
    /// <summary>
    /// Client of the Armaghan REST API. The base address is the "ArmaghanApiUrl" app setting and
    /// the account's API key the "ArmaghanApiKey" app setting, sent as a bearer token.
    /// </summary>
    public class ArmaghanSmsManager : RestSmsManager
    {
        public ArmaghanSmsManager()
            : base("ArmaghanApiUrl", "ArmaghanApiKey")
        {
        }

        /// <summary>
        /// Asks for the delivery status of the given message ids with one JSON POST to
        /// {ArmaghanApiUrl}/delivery. Ids the API does not know are missing from the answer; an
        /// empty answer gives an empty list. A non-success HTTP status throws
        /// HttpRequestException.
        /// </summary>
        public async Task<List<ArmaghanDeliveryModel>> GetDelivery(string[] messageIds)
        {
            return await Post<List<ArmaghanDeliveryModel>>("delivery", new { ids = messageIds }).ConfigureAwait(false) ?? new List<ArmaghanDeliveryModel>();
        }
    }
}
