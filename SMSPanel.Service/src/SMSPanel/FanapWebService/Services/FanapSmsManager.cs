using System.Collections.Generic;
using System.Threading.Tasks;
using SMSPanel.Common;
using SMSPanel.FanapWebService.Dtos;

namespace SMSPanel.FanapWebService.Services
{
    /// <summary>
    /// Client of the Fanap SMS REST API. The base address is the "FanapApiUrl" app setting and the
    /// account's access token the "FanapApiToken" app setting, sent as a bearer token.
    /// </summary>
    public class FanapSmsManager : RestSmsManager
    {
        public FanapSmsManager()
            : base("FanapApiUrl", "FanapApiToken")
        {
        }

        /// <summary>
        /// Asks for the delivery status of the given reference ids with one JSON POST to
        /// {FanapApiUrl}/delivery. An empty answer gives null, which callers treat like a failed
        /// call. A non-success HTTP status throws HttpRequestException.
        /// </summary>
        public async Task<IEnumerable<DeliveryData>> GetDelivery(string[] refIds)
        {
            return await Post<List<DeliveryData>>("delivery", new { refIds = refIds }).ConfigureAwait(false);
        }
    }
}
