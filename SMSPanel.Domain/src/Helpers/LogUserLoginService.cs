/*
 * Records a user login by passing the username, user agent, client IP and referrer to a stored
 * procedure over a new SmsPanelContext connection that is disposed after the call. No exceptions
 * are caught here, so a database or configuration failure reaches the caller.
 */
using System.Configuration;
using System.Data;
using System.Data.SqlClient;

namespace SMSPanel.Domain.Helpers
{
    public static class LogUserLoginService
    {
        private static SqlConnection GetSqlConnection()
        {
            return new SqlConnection(ConfigurationManager.ConnectionStrings["SmsPanelContext"].ConnectionString);
        }

        public static void Log(string username, string userAgent, string clientIp, string urlReferrer)
        {
            using (var cn = GetSqlConnection())
            {
                cn.Open();
                using (var cmd = new SqlCommand
                {
                    Connection = cn,
                    CommandType = CommandType.StoredProcedure,
                    CommandText = "dbo.uspLog_Insert"
                })
                {
                    // Each null becomes an empty string, so the procedure never receives NULL or a
                    // missing value for these four parameters.
                    var paramUsername = new SqlParameter {ParameterName = "username", Value = username ?? string.Empty};
                    var paramUserAgent = new SqlParameter {ParameterName = "userAgent", Value = userAgent ?? string.Empty};
                    var paramClientIp = new SqlParameter {ParameterName = "clientIp", Value = clientIp ?? string.Empty};
                    var paramUrlReferrer = new SqlParameter {ParameterName = "urlReferrer", Value = urlReferrer ?? string.Empty};
                    cmd.Parameters.Add(paramUsername);
                    cmd.Parameters.Add(paramUserAgent);
                    cmd.Parameters.Add(paramClientIp);
                    cmd.Parameters.Add(paramUrlReferrer);
                    cmd.ExecuteNonQuery();
                }
                
            }
        }
    }
}
