using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace SMSPanel.ArmaghanWebService
{
    /// <summary>
    /// Client of the Armaghan REST API. The base address is the "ArmaghanApiUrl" app setting and
    /// the account's API key the "ArmaghanApiKey" app setting, sent as a bearer token.
    /// </summary>
    public class ArmaghanSmsManager
    {
        private const string ApiUrlSettingKey = "ArmaghanApiUrl";
        private const string ApiKeySettingKey = "ArmaghanApiKey";

        private static readonly HttpClient Client = new HttpClient();

        /// <summary>
        /// Asks for the delivery status of the given message ids with one JSON POST to
        /// {ArmaghanApiUrl}/delivery. Ids the API does not know are missing from the answer; an
        /// empty answer gives an empty list. A non-success HTTP status throws
        /// HttpRequestException.
        /// </summary>
        public async Task<List<ArmaghanDeliveryModel>> GetDelivery(string[] messageIds)
        {
            using (var request = new HttpRequestMessage(HttpMethod.Post, GetSetting(ApiUrlSettingKey).TrimEnd('/') + "/delivery"))
            {
                request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", GetSetting(ApiKeySettingKey));
                request.Content = new StringContent(JsonConvert.SerializeObject(new { ids = messageIds }), Encoding.UTF8, "application/json");

                using (var response = await Client.SendAsync(request).ConfigureAwait(false))
                {
                    response.EnsureSuccessStatusCode();
                    var json = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                    return JsonConvert.DeserializeObject<List<ArmaghanDeliveryModel>>(json) ?? new List<ArmaghanDeliveryModel>();
                }
            }
        }

        /// <summary>
        /// Sends messages[i] to mobiles[i] from the line sender with one JSON POST to
        /// {ArmaghanApiUrl}/send. The answer holds one message id per recipient the API took; a
        /// recipient it refused comes back with its error code in place of the id. A non-success
        /// HTTP status throws HttpRequestException.
        /// </summary>
        public async Task<List<ArmaghanSendResponseModel>> SendSms(string sender, IList<string> mobiles, IList<string> messages)
        {
            using (var request = new HttpRequestMessage(HttpMethod.Post, GetSetting(ApiUrlSettingKey).TrimEnd('/') + "/send"))
            {
                request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", GetSetting(ApiKeySettingKey));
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
                    return JsonConvert.DeserializeObject<List<ArmaghanSendResponseModel>>(json) ?? new List<ArmaghanSendResponseModel>();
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
