using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace SMSPanel.CandooWebService
{
    /// <summary>
    /// Client of the Candoo REST API for one account. The API's base address is the "CandooApiUrl" app
    /// setting; the account's user name and password go with every request.
    /// </summary>
    public class CandooSmsManager
    {
        private const string ApiUrlSettingKey = "CandooApiUrl";

        private static readonly HttpClient Client = new HttpClient();

        private readonly string _username;
        private readonly string _password;

        public CandooSmsManager(string username, string password)
        {
            _username = username;
            _password = password;
        }

        /// <summary>
        /// Sends messages[i] to mobiles[i] from the line sender, as one JSON POST to
        /// {CandooApiUrl}/send. The answer holds one message id per recipient the API took; a
        /// recipient it refused comes back with its error code in place of the id. A non-success
        /// HTTP status throws HttpRequestException.
        /// </summary>
        public async Task<List<CandooSendResponseModel>> SendSms(string sender, IList<string> mobiles, IList<string> messages)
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
                return JsonConvert.DeserializeObject<List<CandooSendResponseModel>>(json) ?? new List<CandooSendResponseModel>();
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
