using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using SMSPanel.Common.Helpers;

namespace SMSPanel.Common
{
    /// <summary>
    /// Client of a carrier REST API whose base address is the app setting the carrier class names.
    /// An account carrier sends the account's user name and password in every request; a token
    /// carrier sends the app setting it names as a bearer token instead.
    /// </summary>
    public abstract class RestSmsManager
    {
        private readonly string _apiUrlSettingKey;
        private readonly string _tokenSettingKey;

        protected RestSmsManager(string apiUrlSettingKey, string username, string password)
        {
            _apiUrlSettingKey = apiUrlSettingKey;
            Username = username;
            Password = password;
        }

        protected RestSmsManager(string apiUrlSettingKey, string tokenSettingKey)
        {
            _apiUrlSettingKey = apiUrlSettingKey;
            _tokenSettingKey = tokenSettingKey;
        }

        protected string Username { get; }

        protected string Password { get; }

        /// <summary>
        /// Sends messages[i] to mobiles[i] from the line sender, as one JSON POST to {api url}/send.
        /// The answer holds one message id per recipient the API took; a recipient it refused comes
        /// back with its error code in place of the id. A non-success HTTP status throws
        /// HttpRequestException.
        /// </summary>
        public async Task<List<SmsSendResponseModel>> SendSms(string sender, IList<string> mobiles, IList<string> messages)
        {
            var items = mobiles.Select((mobile, i) => new { mobile = mobile, text = messages[i] }).ToList();
            var request = _tokenSettingKey != null
                ? (object)new { sender = sender, messages = items }
                : new { username = Username, password = Password, sender = sender, messages = items };

            return await Post<List<SmsSendResponseModel>>("send", request).ConfigureAwait(false) ?? new List<SmsSendResponseModel>();
        }

        /// <summary>
        /// Posts body as JSON to {api url}/{path}, with the bearer token of a token carrier. A
        /// setting that is not set throws ConfigurationErrorsException.
        /// </summary>
        protected Task<T> Post<T>(string path, object body)
        {
            return JsonApiClient.Post<T>(JsonApiClient.RequiredSetting(_apiUrlSettingKey), path, body,
                _tokenSettingKey == null ? null : JsonApiClient.RequiredSetting(_tokenSettingKey));
        }
    }
}
