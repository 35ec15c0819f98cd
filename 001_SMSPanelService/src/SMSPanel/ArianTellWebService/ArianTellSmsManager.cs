using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using SMSPanel.ArianTellWebService.Models;

namespace SMSPanel.ArianTellWebService
{
    /// <summary>
    /// Client of the ArianTell REST API for one account. The API's base address is the
    /// "ArianTellApiUrl" app setting; the account's user name and password go with every request.
    /// </summary>
    public class ArianTellSmsManager
    {
        private const string ApiUrlSettingKey = "ArianTellApiUrl";

        private static readonly HttpClient Client = new HttpClient();

        private readonly string _username;
        private readonly string _password;

        public ArianTellSmsManager(string username, string password)
        {
            _username = username;
            _password = password;
        }

        /// <summary>
        /// Asks the API for the delivery status of the given message ids, as one JSON POST to
        /// {ArianTellApiUrl}/delivery. token is passed on as the request's token field. A
        /// non-success HTTP status throws HttpRequestException.
        /// </summary>
        public async Task<ArianTellDeliveryResponseModel> GetDelivery(List<string> messageIds, string token)
        {
            var request = new
            {
                username = _username,
                password = _password,
                token = token,
                messageIds = messageIds
            };

            using (var content = new StringContent(JsonConvert.SerializeObject(request), Encoding.UTF8, "application/json"))
            using (var response = await Client.PostAsync(GetApiUrl("delivery"), content).ConfigureAwait(false))
            {
                response.EnsureSuccessStatusCode();
                var json = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                return JsonConvert.DeserializeObject<ArianTellDeliveryResponseModel>(json);
            }
        }

        /// <summary>
        /// Sends messages[i] to mobiles[i] from the line sender, as one JSON POST to
        /// {ArianTellApiUrl}/send. The answer holds one message id per recipient the API took; a
        /// recipient it refused comes back with its error code in place of the id. A non-success
        /// HTTP status throws HttpRequestException.
        /// </summary>
        public async Task<List<ArianTellSendResponseModel>> SendSms(string sender, IList<string> mobiles, IList<string> messages)
        {
            var request = new
            {
                username = _username,
                password = _password,
                sender = sender,
                messages = mobiles.Select((mobile, i) => new { mobile = mobile, text = messages[i] }).ToList()
            };

            using (var content = new StringContent(JsonConvert.SerializeObject(request), Encoding.UTF8, "application/json"))
            using (var response = await Client.PostAsync(GetApiUrl("send"), content).ConfigureAwait(false))
            {
                response.EnsureSuccessStatusCode();
                var json = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                return JsonConvert.DeserializeObject<List<ArianTellSendResponseModel>>(json) ?? new List<ArianTellSendResponseModel>();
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
