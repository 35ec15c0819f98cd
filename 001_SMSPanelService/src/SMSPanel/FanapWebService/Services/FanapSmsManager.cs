using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using SMSPanel.FanapWebService.Dtos;

namespace SMSPanel.FanapWebService.Services
{
    /// <summary>
    /// Client of the Fanap SMS REST API. The base address is the "FanapApiUrl" app setting and the
    /// account's access token the "FanapApiToken" app setting, sent as a bearer token.
    /// </summary>
    public class FanapSmsManager
    {
        private const string ApiUrlSettingKey = "FanapApiUrl";
        private const string ApiTokenSettingKey = "FanapApiToken";

        private static readonly HttpClient Client = new HttpClient();

        /// <summary>
        /// Asks for the delivery status of the given reference ids with one JSON POST to
        /// {FanapApiUrl}/delivery. An empty answer gives null, which callers treat like a failed
        /// call. A non-success HTTP status throws HttpRequestException.
        /// </summary>
        public async Task<IEnumerable<DeliveryData>> GetDelivery(string[] refIds)
        {
            using (var request = new HttpRequestMessage(HttpMethod.Post, GetSetting(ApiUrlSettingKey).TrimEnd('/') + "/delivery"))
            {
                request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", GetSetting(ApiTokenSettingKey));
                request.Content = new StringContent(JsonConvert.SerializeObject(new { refIds = refIds }), Encoding.UTF8, "application/json");

                using (var response = await Client.SendAsync(request).ConfigureAwait(false))
                {
                    response.EnsureSuccessStatusCode();
                    var json = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                    return JsonConvert.DeserializeObject<List<DeliveryData>>(json);
                }
            }
        }

        /// <summary>
        /// Sends messages[i] to mobiles[i] from the line sender with one JSON POST to
        /// {FanapApiUrl}/send. The answer holds one message id per recipient the API took; a
        /// recipient it refused comes back with its error code in place of the id. A non-success
        /// HTTP status throws HttpRequestException.
        /// </summary>
        public async Task<List<FanapSendResponseModel>> SendSms(string sender, IList<string> mobiles, IList<string> messages)
        {
            using (var request = new HttpRequestMessage(HttpMethod.Post, GetSetting(ApiUrlSettingKey).TrimEnd('/') + "/send"))
            {
                request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", GetSetting(ApiTokenSettingKey));
                var body = new
                {
                    sender = sender,
                    messages = mobiles.Select((mobile, i) => new { mobile = mobile, text = messages[i] }).ToList()
                };
                request.Content = new StringContent(JsonConvert.SerializeObject(body), Encoding.UTF8, "application/json");

                using (var response = await Client.SendAsync(request).ConfigureAwait(false))
                {
                    response.EnsureSuccessStatusCode();
                    var json = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                    return JsonConvert.DeserializeObject<List<FanapSendResponseModel>>(json) ?? new List<FanapSendResponseModel>();
                }
            }
        }

        private static string GetSetting(string key)
        {
            var value = ConfigurationManager.AppSettings[key];
            if (string.IsNullOrWhiteSpace(value))
            {
                throw new ConfigurationErrorsException("The app setting " + key + " is not set.");
            }

            return value;
        }
    }
}
