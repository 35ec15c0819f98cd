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

        /// <summary>
        /// Where log rows are written: the SmsPanelContext connection string the repositories use,
        /// or SmsPanelConnection when the configuration has no SmsPanelContext entry.
        /// </summary>
        public static string SmsPanelLogConnection
        {
            get
            {
                var entry = ConfigurationManager.ConnectionStrings["SmsPanelContext"];
                return entry != null ? entry.ConnectionString : SmsPanelConnection;
            }
        }
    }
}
