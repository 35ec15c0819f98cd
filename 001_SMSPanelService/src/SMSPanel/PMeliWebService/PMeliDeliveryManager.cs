using System.Collections.Generic;
using System.Configuration;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace SMSPanel.PMeliWebService
{
    /// <summary>
    /// Delivery queries of the PMeli REST API for one account. The API's base address is the
    /// "PMeliApiUrl" app setting; the account's user name and password go with every request.
    /// </summary>
    public class PMeliDeliveryManager
    {
        private const string ApiUrlSettingKey = "PMeliApiUrl";

        private static readonly HttpClient Client = new HttpClient();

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
            var request = new
            {
                username = _username,
                password = _password,
                messageIds = messageIds
            };

            using (var content = new StringContent(JsonConvert.SerializeObject(request), Encoding.UTF8, "application/json"))
            using (var response = await Client.PostAsync(GetApiUrl("delivery"), content).ConfigureAwait(false))
            {
                response.EnsureSuccessStatusCode();
                var json = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                return JsonConvert.DeserializeObject<List<PMeliDeliveryResponseModel>>(json) ?? new List<PMeliDeliveryResponseModel>();
            }
        }

        private static string GetApiUrl(string path)
        {
            var baseUrl = ConfigurationManager.AppSettings[ApiUrlSettingKey];
            if (string.IsNullOrWhiteSpace(baseUrl))
            {
                throw new ConfigurationErrorsException("The app setting " + ApiUrlSettingKey + " is not set.");
            }

            return baseUrl.TrimEnd('/') + "/" + path;
        }
    }
}
