using System;
using System.Threading.Tasks;
using SMSPanel.Common.Helpers;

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

        /// <summary>
        /// Reads {ZarinCallApiUrl}/{resource}/{id}. A non-success HTTP status throws
        /// HttpRequestException.
        /// </summary>
        public static async Task<ZarinCallResponseModel<T>> Get<T>(string resource, string id) where T : class
        {
            var baseUrl = JsonApiClient.RequiredSetting(ApiUrlSettingKey);
            var path = resource + "/" + Uri.EscapeDataString(id ?? string.Empty);
            return await JsonApiClient.Get<ZarinCallResponseModel<T>>(baseUrl, path, JsonApiClient.RequiredSetting(ApiTokenSettingKey)).ConfigureAwait(false)
                ?? new ZarinCallResponseModel<T>();
        }

        /// <summary>
        /// Posts body as JSON to {ZarinCallApiUrl}/{resource}. A non-success HTTP status throws
        /// HttpRequestException.
        /// </summary>
        public static async Task<ZarinCallResponseModel<T>> Post<T>(string resource, object body) where T : class
        {
            var baseUrl = JsonApiClient.RequiredSetting(ApiUrlSettingKey);
            return await JsonApiClient.Post<ZarinCallResponseModel<T>>(baseUrl, resource, body, JsonApiClient.RequiredSetting(ApiTokenSettingKey)).ConfigureAwait(false)
                ?? new ZarinCallResponseModel<T>();
        }
    }
}
