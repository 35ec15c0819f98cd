using System;
using System.Configuration;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace SMSPanel.ZarinCallWebService
{
    /// <summary>
    /// Sends GET and POST requests to the ZarinCall REST API. The base address is the "ZarinCallApiUrl" app
    /// setting and the account's access token the "ZarinCallApiToken" app setting, sent as a
    /// bearer token.
    /// </summary>
    internal static class ZarinCallApi
    {
        private const string ApiUrlSettingKey = "ZarinCallApiUrl";
        private const string ApiTokenSettingKey = "ZarinCallApiToken";

        private static readonly HttpClient Client = new HttpClient();

        /// <summary>
        /// Reads {ZarinCallApiUrl}/{resource}/{id}. A non-success HTTP status throws
        /// HttpRequestException.
        /// </summary>
        public static async Task<ZarinCallResponseModel<T>> Get<T>(string resource, string id) where T : class
        {
            var url = GetSetting(ApiUrlSettingKey).TrimEnd('/') + "/" + resource + "/" + Uri.EscapeDataString(id ?? string.Empty);
            using (var request = new HttpRequestMessage(HttpMethod.Get, url))
            {
                request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", GetSetting(ApiTokenSettingKey));

                using (var response = await Client.SendAsync(request).ConfigureAwait(false))
                {
                    response.EnsureSuccessStatusCode();
                    var json = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                    return JsonConvert.DeserializeObject<ZarinCallResponseModel<T>>(json) ?? new ZarinCallResponseModel<T>();
                }
            }
        }

        /// <summary>
        /// Posts body as JSON to {ZarinCallApiUrl}/{resource}. A non-success HTTP status throws
        /// HttpRequestException.
        /// </summary>
        public static async Task<ZarinCallResponseModel<T>> Post<T>(string resource, object body) where T : class
        {
            var url = GetSetting(ApiUrlSettingKey).TrimEnd('/') + "/" + resource;
            using (var request = new HttpRequestMessage(HttpMethod.Post, url))
            {
                request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", GetSetting(ApiTokenSettingKey));
                request.Content = new StringContent(JsonConvert.SerializeObject(body), Encoding.UTF8, "application/json");

                using (var response = await Client.SendAsync(request).ConfigureAwait(false))
                {
                    response.EnsureSuccessStatusCode();
                    var json = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                    return JsonConvert.DeserializeObject<ZarinCallResponseModel<T>>(json) ?? new ZarinCallResponseModel<T>();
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
