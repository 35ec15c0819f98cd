/*
 * Two read-only lookups for monitoring. GetUsersAbnormalInvokeWebservice runs a stored procedure
 * and maps each row to a user name, IP and count. GetRahyabDeliveryByRefId loads gateway
 * credentials from settings and asks the shared helper for the statuses of one reference id. Only
 * the first method uses the connection string.
 */
using System.Collections.Generic;
using System.Configuration;
using System.Data.SqlClient;
using System.Linq;
using SMSPanel.Common.Enums;
using SMSPanel.Domain.Concrete;
using SMSPanel.Domain.Helpers;
using SMSPanel.Domain.Models;
using SMSPanel.Service.Models;

namespace SMSPanel.Service.Concrete
{
    public static class WebServiceHealthService
    {
        private static readonly string ConnectionString = ConfigurationManager.ConnectionStrings["SmsPanelContext"].ConnectionString;

        public static IEnumerable<UsersAbnormalInvokeWebserviceModel> GetUsersAbnormalInvokeWebservice()
        {
            List<UsersAbnormalInvokeWebserviceModel> model = new List<UsersAbnormalInvokeWebserviceModel>();
            using (var dbConnection = new SqlConnection(ConnectionString))
            {
                dbConnection.Open();
                using (SqlCommand cmd = new SqlCommand())
                {
                    cmd.Connection = dbConnection;
                    cmd.CommandType = System.Data.CommandType.StoredProcedure;
                    cmd.CommandText = "dbo.uspWebServiceLog_GetUsersAbnormalInvokeWebService";
                    // With no rows the loop is skipped and an empty list is returned. The reader
                    // is then released with the command and connection.
                    var dataReaderObject = cmd.ExecuteReader();
                    
                    if (dataReaderObject.HasRows)
                    {
                        while (dataReaderObject.Read())
                        {
                            // Columns are found by name, so their order does not matter. GetString
                            // and GetInt32 throw if a row holds NULL in that column.
                            model.Add(new UsersAbnormalInvokeWebserviceModel
                            {
                                UserName = dataReaderObject.GetString(dataReaderObject.GetOrdinal("UserName")),
                                Ip = dataReaderObject.GetString(dataReaderObject.GetOrdinal("Ip")),
                                Count = dataReaderObject.GetInt32(dataReaderObject.GetOrdinal("Count"))
                            });
                        }
                        dataReaderObject.Close();
                    }
                    return model;
                }
            }
        }

        /// <summary>
        /// Asks Rahyab for the delivery status of one send by its reference id, with the Rahyab
        /// account of the SMSPanelAdmin top parent, the way RahyabPrepareDeliveryReport asks per
        /// reference id. Returns one status per recipient Rahyab reports; a failed call throws.
        /// </summary>
        public static IList<ClsStatus.STC_SMSStatus> GetRahyabDeliveryByRefId(string refId)
        {
            var settingsUserId = (int)Enums.SuperParentId.SMSPanelAdmin;
            // All four values are read uncached under the admin settings owner, and a missing one
            // comes back as an empty string.
            var user = EFSettingRepository.GetValueSPNoCache(settingsUserId, "Rahyab", "User", string.Empty);
            var password = EFSettingRepository.GetValueSPNoCache(settingsUserId, "Rahyab", "Password", string.Empty);
            var ipAddress = EFSettingRepository.GetValueSPNoCache(settingsUserId, "Rahyab", "IpAddress", string.Empty);
            var company = EFSettingRepository.GetValueSPNoCache(settingsUserId, "Rahyab", "Company", string.Empty);

            // The reference id is sent with a leading "+" and the route fixed to RahyabGlobal.
            var refIdSmsInfo = new SmsInfo
            {
                vBatchId = "+" + refId,
                SMSRoute = SMSRoutes.RahyabGlobal
            };

            // Cast throws InvalidCastException if the helper returns any item of another type.
            return Helper.GetRahyabSmsStatus(refIdSmsInfo, user, password, ipAddress, company)
                .Cast<ClsStatus.STC_SMSStatus>()
                .ToList();
        }
    }
}
