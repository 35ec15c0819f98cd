/*
 * Loads a user's SIM card SMS settings from a stored procedure that returns them in four output
 * parameters, then copies them into a new SimCardConfig. Each call opens and disposes its own
 * connection from the SmsPanelContext connection string. Exceptions are not caught, so the caller
 * gets either a fully filled config or an exception.
 */
using System.Configuration;
using System.Data;
using System.Data.SqlClient;

namespace SMSPanel.Domain.Helpers
{
    public static class SimCardConfigManager
    {
        private static SqlConnection GetSqlConnection()
        {
            return new SqlConnection(ConfigurationManager.ConnectionStrings["SmsPanelContext"].ConnectionString);
        }

        /// <summary>
        /// The result is returned only after all four fields have been assigned, so a partly filled
        /// config never escapes.
        /// </summary>
        public static SimCardConfig GetConfig(int userId)
        {
            var result = new SimCardConfig();
            using (var cn = GetSqlConnection())
            {
                cn.Open();
                using (var cmd = new SqlCommand
                {
                    Connection = cn,
                    CommandType = CommandType.StoredProcedure,
                    CommandText = "dbo.uspSimCardConfig_Get"
                })
                {
                    var paramUserId = new SqlParameter { ParameterName = "userId", Value = userId };
                    // Each output parameter is seeded with 0 so that the provider infers an int
                    // type. The procedure overwrites these values.
                    var paramSimCardSmsProviderForCorrespondingSend = new SqlParameter { ParameterName = "simCardSmsProviderForCorrespondingSend", Value = 0, Direction = ParameterDirection.Output };
                    var paramSimCardSmsProviderForIntelligentSend = new SqlParameter { ParameterName = "simCardSmsProviderForIntelligentSend", Value = 0, Direction = ParameterDirection.Output };
                    var paramSimCardSmsProviderForWebService = new SqlParameter { ParameterName = "simCardSmsProviderForWebService", Value = 0, Direction = ParameterDirection.Output };
                    var paramSimCardSmsGatewayDeviceNumber = new SqlParameter { ParameterName = "simCardSmsGatewayDeviceNumber", Value = 0, Direction = ParameterDirection.Output };
                    cmd.Parameters.Add(paramUserId);
                    cmd.Parameters.Add(paramSimCardSmsProviderForCorrespondingSend);
                    cmd.Parameters.Add(paramSimCardSmsProviderForIntelligentSend);
                    cmd.Parameters.Add(paramSimCardSmsProviderForWebService);
                    cmd.Parameters.Add(paramSimCardSmsGatewayDeviceNumber);
                    cmd.ExecuteNonQuery();
                    // Each cast requires an int back. A NULL output arrives as DBNull and makes
                    // the cast throw, so the procedure must set all four outputs.
                    result.SimCardSmsProviderForCorrespondingSend = (int)cmd.Parameters["simCardSmsProviderForCorrespondingSend"].Value;
                    result.SimCardSmsProviderForIntelligentSend = (int)cmd.Parameters["simCardSmsProviderForIntelligentSend"].Value;
                    result.SimCardSmsProviderForWebService = (int)cmd.Parameters["simCardSmsProviderForWebService"].Value;
                    result.SimCardSmsGatewayDeviceNumber = (int)cmd.Parameters["simCardSmsGatewayDeviceNumber"].Value;
                }

            }
            return result;
        }
    }
}
