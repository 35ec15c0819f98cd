/*
 * Writes a web-service call log row through a stored procedure and finds the calling client's IP,
 * looking first at the WCF operation context and then at the ASP.NET request.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Web;
using SMSPanel.Common;
using SMSPanel.Common.Extensions;
using SMSPanel.Common.Helpers;

namespace SMSPanel.Service.Helpers
{
    public static class WebServiceHelper
    {
        public static void Log(string username, string methodName, int duration, string ip, string description = null, Guid? globalUniqueId = default(Guid?))
        {
            // Uses the SmsPanelContext connection string from configuration when it is present,
            // and otherwise falls back to GetConnectionString.SmsPanelConnection.
            var connectionString = ConfigurationManager.ConnectionStrings["SmsPanelContext"];
            using (var connection = new SqlConnection(connectionString == null
                ? GetConnectionString.SmsPanelConnection
                : connectionString.ConnectionString))
            {
                // Each call opens and disposes its own connection and runs the insert
                // synchronously, so a database failure propagates to the caller.
                connection.Open();
                using (var command = new SqlCommand())
                {
                    command.Connection = connection;
                    command.CommandType = CommandType.StoredProcedure;
                    command.CommandText = "dbo.uspWebServiceLog_Insert_New";
                    var usernameParam = new SqlParameter {ParameterName = "username", Value = username};
                    var methodNameParam = new SqlParameter {ParameterName = "methodName", Value = methodName};
                    var durationParam = new SqlParameter {ParameterName = "duration", Value = duration};
                    // A null ip, globalUniqueId or description becomes DBNull so that it is stored
                    // as SQL NULL; username, methodName and duration are passed without that
                    // mapping.
                    var ipParam = new SqlParameter {ParameterName = "ip", Value = ip ?? (object) DBNull.Value};
                    // The explicit UniqueIdentifier type gives the parameter a type even when its
                    // value is DBNull.
                    var globalUniqueIdParam = new SqlParameter {ParameterName = "globalUniqueId", Value = globalUniqueId ?? (object) DBNull.Value, SqlDbType = SqlDbType.UniqueIdentifier};
                    var descriptionParam = new SqlParameter
                        { ParameterName = "description", Value = description ?? (object)DBNull.Value };
                    command.Parameters.Add(usernameParam);
                    command.Parameters.Add(methodNameParam);
                    command.Parameters.Add(durationParam);
                    command.Parameters.Add(ipParam);
                    command.Parameters.Add(globalUniqueIdParam);
                    command.Parameters.Add(descriptionParam);
                    
                    command.ExecuteNonQuery();
                }
            }
        }

        public static string GetClientIp()
        {
            try
            {
                // WCF requests take priority: if the remote endpoint property is missing, the
                // result is an empty string and HttpContext is not consulted.
                if (OperationContext.Current != null)
                {
                    var endpoint =
                        OperationContext.Current.IncomingMessageProperties[RemoteEndpointMessageProperty.Name] as
                            RemoteEndpointMessageProperty;
                    return endpoint?.Address ?? string.Empty;
                }

                if (HttpContext.Current != null)
                {
                    var context = HttpContext.Current;
                    return context?.Request.GetIp();
                }
                // When neither context is present, or when any exception occurs during the lookup,
                // the result is an empty string rather than null.
                return string.Empty;
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }
    }
}
