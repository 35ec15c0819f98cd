using SMSPanel.Common;

namespace SMSPanel.HodHodWebService
{
    /// <summary>
    /// Client of the HodHod REST API for one account; its base address is the "HodHodApiUrl" app setting.
    /// </summary>
    public class HodHodSmsManager : RestSmsManager
    {
        public HodHodSmsManager(string username, string password)
            : base("HodHodApiUrl", username, password)
        {
        }
    }
}
