using SMSPanel.Common;

namespace SMSPanel.PMeliWebService
{
    /// <summary>
    /// Client of the PMeli (national SMS) REST API for one account; its base address is the "PMeliApiUrl" app setting.
    /// </summary>
    public class PMeliSmsManager : RestSmsManager
    {
        public PMeliSmsManager(string username, string password)
            : base("PMeliApiUrl", username, password)
        {
        }
    }
}
