using System.Configuration;

namespace SMSPanel.Domain.WebService
{
    /// <summary>
    /// Connection strings shared by the web service side of the panel.
    /// </summary>
    public static class GetConnectionString
    {
        /// <summary>
        /// The "SmsPanelConnection" connection string of the configuration, or null when it is
        /// absent (a connection opened with null then fails).
        /// </summary>
        public static string SmsPanelConnection
        {
            get
            {
                var connectionString = ConfigurationManager.ConnectionStrings["SmsPanelConnection"];
                return connectionString == null ? null : connectionString.ConnectionString;
            }
        }
    }
}
