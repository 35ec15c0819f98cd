using System.Configuration;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace SMSPanel.Common.Helpers
{
    /// <summary>
    /// JSON over HTTP for the carriers' REST APIs: one shared HttpClient, the address
    /// {baseUrl}/{path}, an optional bearer token, and the answer read as JSON.
    /// </summary>
    public static class JsonApiClient
    {
        private static readonly HttpClient Client = new HttpClient();

        /// <summary>
        /// The app setting key; ConfigurationErrorsException when it is not set.
        /// </summary>
        public static string RequiredSetting(string key)
        {
            var value = ConfigurationManager.AppSettings[key];
            if (string.IsNullOrWhiteSpace(value))
            {
                throw new ConfigurationErrorsException("The app setting " + key + " is not set.");
            }

            return value;
        }

        /// <summary>
        /// Posts body as JSON to {baseUrl}/{path} and reads the answer as T (default when the answer
        /// is empty). A non-success HTTP status throws HttpRequestException.
        /// </summary>
        public static Task<T> Post<T>(string baseUrl, string path, object body, string bearerToken = null)
        {
            return Send<T>(HttpMethod.Post, baseUrl, path, new StringContent(JsonConvert.SerializeObject(body), Encoding.UTF8, "application/json"), bearerToken);
        }

        /// <summary>
        /// Reads {baseUrl}/{path} as T, as Post does.
        /// </summary>
        public static Task<T> Get<T>(string baseUrl, string path, string bearerToken = null)
        {
            return Send<T>(HttpMethod.Get, baseUrl, path, null, bearerToken);
        }

        private static async Task<T> Send<T>(HttpMethod method, string baseUrl, string path, HttpContent content, string bearerToken)
        {
            using (var request = new HttpRequestMessage(method, baseUrl.TrimEnd('/') + "/" + path) { Content = content })
            {
                if (bearerToken != null)
                {
                    request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", bearerToken);
                }

                using (var response = await Client.SendAsync(request).ConfigureAwait(false))
                {
                    response.EnsureSuccessStatusCode();
                    var json = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                    return JsonConvert.DeserializeObject<T>(json);
                }
            }
        }
    }
}
