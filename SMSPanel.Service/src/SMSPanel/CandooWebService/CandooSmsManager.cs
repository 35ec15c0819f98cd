using SMSPanel.Common;

namespace SMSPanel.CandooWebService
{
    /// <summary>
    /// Client of the Candoo REST API for one account; its base address is the "CandooApiUrl" app setting.
    /// </summary>
    public class CandooSmsManager : RestSmsManager
    {
        public CandooSmsManager(string username, string password)
            : base("CandooApiUrl", username, password)
        {
        }
    }
}
