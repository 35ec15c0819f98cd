using System.Collections.Generic;
using System.Threading.Tasks;
using SMSPanel.ArianTellWebService.Models;
using SMSPanel.Common;

namespace SMSPanel.ArianTellWebService
{
    /// <summary>
    /// Client of the ArianTell REST API for one account; its base address is the "ArianTellApiUrl"
    /// app setting.
    /// </summary>
    public class ArianTellSmsManager : RestSmsManager
    {
        public ArianTellSmsManager(string username, string password)
            : base("ArianTellApiUrl", username, password)
        {
        }

        /// <summary>
        /// Asks the API for the delivery status of the given message ids, as one JSON POST to
        /// {ArianTellApiUrl}/delivery. token is passed on as the request's token field. A
        /// non-success HTTP status throws HttpRequestException.
        /// </summary>
        public async Task<ArianTellDeliveryResponseModel> GetDelivery(List<string> messageIds, string token)
        {
            var request = new { username = Username, password = Password, token = token, messageIds = messageIds };
            return await Post<ArianTellDeliveryResponseModel>("delivery", request).ConfigureAwait(false);
        }
    }
}
