/*
 * Fetches recent activity rows for one IP address from a stored procedure, using Dapper on a new
 * connection.
 */
namespace SMSPanel.Domain.Concrete
{
    using Dapper;
    using Helpers;
    using Models;
    using System.Collections.Generic;
    using System.Data.SqlClient;

    public class EFCheckHealthRepository
    {
        public static IEnumerable<LastIpActivityModel> LastIpActivity(string ip)
        {
            using (var conn = Helper.GetSmsPanelSqlDbConnection())
            {
                // Dapper buffers results by default, so the rows stay usable after the connection
                // is disposed.
                return conn.Query<LastIpActivityModel>("uspLastIpActivity @ip", new { ip });
            }
        }
    }
}
