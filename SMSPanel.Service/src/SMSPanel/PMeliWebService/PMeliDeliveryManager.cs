using System.Collections.Generic;
using System.Threading.Tasks;
using SMSPanel.Common.Helpers;

namespace SMSPanel.PMeliWebService
{
    /// <summary>
    /// Delivery queries of the PMeli REST API for one account. The API's base address is the
    /// "PMeliApiUrl" app setting; the account's user name and password go with every request.
    /// </summary>
    public class PMeliDeliveryManager
    {
        private readonly string _username;
        private readonly string _password;

        public PMeliDeliveryManager(string username, string password)
        {
            _username = username;
            _password = password;
        }

        /// <summary>
        /// Asks the API for the delivery status of the given message ids (the ids it gave at send
        /// time), as one JSON POST to {PMeliApiUrl}/delivery. The answer holds one entry per id it
        /// knows, with the status as a PMeliSmsDelivery code. A non-success HTTP status throws
        /// HttpRequestException.
        /// </summary>
        public async Task<List<PMeliDeliveryResponseModel>> GetDelivery(IList<string> messageIds)
        {
            var request = new { username = _username, password = _password, messageIds = messageIds };
            return await JsonApiClient.Post<List<PMeliDeliveryResponseModel>>(JsonApiClient.RequiredSetting("PMeliApiUrl"), "delivery", request).ConfigureAwait(false)
                ?? new List<PMeliDeliveryResponseModel>();
        }
    }
}
