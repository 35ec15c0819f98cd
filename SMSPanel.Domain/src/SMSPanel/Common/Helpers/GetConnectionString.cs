using System.Configuration;

namespace SMSPanel.Common.Helpers
{
    /// <summary>
    /// Connection strings of the panel's database, read from the configuration file.
    /// </summary>
    public static class GetConnectionString
    {
        /// <summary>
        /// The shared panel connection: the connectionStrings entry SmsPanelConnection, or the
        /// appSettings value of that name when there is no such entry. Null when neither exists.
        /// </summary>
        public static string SmsPanelConnection
        {
            get
            {
                var entry = ConfigurationManager.ConnectionStrings["SmsPanelConnection"];
                return entry != null ? entry.ConnectionString : ConfigurationManager.AppSettings["SmsPanelConnection"];
            }
        }
    }
}
