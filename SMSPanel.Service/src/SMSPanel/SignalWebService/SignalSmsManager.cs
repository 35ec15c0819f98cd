using SMSPanel.Common;

namespace SMSPanel.SignalWebService
{
    /// <summary>
    /// Client of the Signal REST API for one account; its base address is the "SignalApiUrl" app setting.
    /// </summary>
    public class SignalSmsManager : RestSmsManager
    {
        public SignalSmsManager(string username, string password)
            : base("SignalApiUrl", username, password)
        {
        }
    }
}
