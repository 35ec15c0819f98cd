/*
 * Inserts an operation log row through a stored procedure and returns the id that the procedure
 * writes to its newId output parameter. Each call opens and disposes its own connection built from
 * the SmsPanelContext connection string. Any failure is swallowed and reported as -1, including a
 * missing connection string, a database error or a null output.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;

namespace SMSPanel.Domain.Helpers
{
    public static class LogOperation
    {
        private static SqlConnection GetSqlConnection()
        {
            return new SqlConnection(ConfigurationManager.ConnectionStrings["SmsPanelContext"].ConnectionString);
        }

        public static int Log(string operation, string value, int? refId = null)
        {
            try
            {
                int newId;
                using (var cn = GetSqlConnection())
                {
                    using (var cmd = new SqlCommand
                    {
                        Connection = cn,
                        CommandType = CommandType.StoredProcedure,
                        CommandText = "dbo.uspOperationLog_Insert"
                    })
                    {
                        var paramOperation = new SqlParameter
                        {
                            ParameterName = "operation",
                            Value = operation
                        };
                        var paramValue = new SqlParameter { ParameterName = "value", Value = value };
                        // A null refId is sent as DBNull so that the procedure receives SQL NULL.
                        // A plain null Value would leave the parameter unsent.
                        var paramRefId = new SqlParameter { ParameterName = "refId", Value = refId ?? (object)DBNull.Value };
                        // The seed value 0 lets the provider infer an int type for the output. The
                        // value sent in is not what comes back.
                        var paramNewId = new SqlParameter { ParameterName = "newId", Value = 0, Direction = ParameterDirection.Output };
                        cmd.Parameters.Add(paramOperation);
                        cmd.Parameters.Add(paramValue);
                        cmd.Parameters.Add(paramRefId);
                        cmd.Parameters.Add(paramNewId);
                        cn.Open();
                        cmd.ExecuteNonQuery();
                        // The cast requires the procedure to set newId to an int. A NULL arrives
                        // as DBNull, the cast throws, and the call returns -1.
                        newId = (int)cmd.Parameters["newId"].Value;
                    }

                }
                return newId;
            }
            catch (Exception)
            {
                return -1;
            }
        }
    }
}
