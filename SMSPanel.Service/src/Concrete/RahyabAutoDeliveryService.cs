/*
 * Stores delivery-report batches from the SMS gateway and separately applies them, each through a
 * stored procedure on the SmsPanelContext connection. SaveAutomaticSmsDelivery strips a prefix
 * from the batch id and turns every message into a row of mobile, numeric status and time. It
 * sends all rows in one call as a table-valued parameter. ApplyAutomaticSmsDelivery takes no input
 * and only runs a second procedure, so it works solely from data already in the database. Both
 * methods catch and log every exception instead of throwing, so callers never see a failure.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using SMSPanel.Common;
using SMSPanel.Common.Extensions;
using SMSPanel.Domain.Enums;

namespace SMSPanel.Service.Concrete
{
    public static class RahyabAutoDeliveryService
    {
        /// <summary>
        /// Read once when the class is first used; a missing connection-string entry fails there,
        /// surfacing as a TypeInitializationException.
        /// </summary>
        private static readonly string ConnectionString = ConfigurationManager.ConnectionStrings["SmsPanelContext"].ConnectionString;

        /// <summary>
        /// Compared against the upper-cased incoming status, so these constants must stay in upper
        /// case.
        /// </summary>
        private const string DeliveredStatus = "MT_DELIVERED";
        private const string PendingStatus = "PENDING";
        private const string FallingOutStatus = "GW-FAILED";
        private const string SmsSendFailedStatus = "SMSSEND_FAILED";

        public static void SaveAutomaticSmsDelivery(RahyabSmsStatusNotification smsDeliveries)
        {
            try
            {
                // Every exception is logged, as in the ArianTell service, so a lost batch
                // leaves a trace.
                using (var dbConnection = new SqlConnection(ConfigurationManager.ConnectionStrings["SmsPanelContext"].ConnectionString))
                {
                    dbConnection.Open();
                    using (SqlCommand cmd = new SqlCommand())
                    {
                        cmd.Connection = dbConnection;
                        cmd.CommandType = CommandType.StoredProcedure;
                        cmd.CommandText = "dbo.uspRahyabAutomaticSmsDelivery_Insert";
                        // Size 50 truncates a longer id before it is sent; only the literal prefix
                        // is removed, wherever it occurs.
                        var param1 = new SqlParameter
                        {
                            ParameterName = "batchId",
                            Value = smsDeliveries.Batch.BatchId.Replace("HAYA+", string.Empty),
                            Size = 50
                        };
                        // The column order and types must match the table type named in param2,
                        // since the rows are passed by position.
                        DataTable dataTable = new DataTable();
                        dataTable.Columns.Add("Mobile", typeof(string));
                        dataTable.Columns.Add("DeliveryStatus", typeof(int));
                        dataTable.Columns.Add("DeliveryTime", typeof(DateTime));
                        foreach (var message in smsDeliveries.Batch.Messages)
                        {
                            var deliveryStatus = TranslateDeliveryStatus(message.DeliveryStatus);

                            // An unknown status is logged but still stored, as the Invalid value,
                            // so the batch is not dropped.
                            if (deliveryStatus == (int)RahyabAutomaticSmsDelivery.Invalid)
                            {
                                QuickLog.Log("Rahyab-AutoDelivery", "invalid rahyab delivery status: " + message.DeliveryStatus, "");
                            }

                            // DateTime.Parse uses the current culture. An unparseable time throws
                            // here, before ExecuteNonQuery, so none of the batch's rows are
                            // stored.
                            dataTable.Rows.Add(new object[]
                            {
                                CleanMobileNumber(message.Mobile),
                                deliveryStatus,
                                DateTime.Parse(message.DeliveryTime)
                            });
                        }
                        var param2 = new SqlParameter
                        {
                            ParameterName = "smsDeliveries",
                            SqlDbType = SqlDbType.Structured,
                            Value = dataTable,
                            TypeName = "dbo.RahyabAutomaticSmsDeliveryTableType"
                        };
                        cmd.Parameters.Add(param1);
                        cmd.Parameters.Add(param2);
                        cmd.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception e)
            {
                // The failure is swallowed after logging, so a lost batch shows up only in this
                // log.
                QuickLog.Log("SaveAutomaticSmsDelivery-error", e.ToLogString(Environment.StackTrace), "");
            }
        }

        public static void ApplyAutomaticSmsDelivery()
        {
            try
            {
                using (var dbConnection = new SqlConnection(ConnectionString))
                {
                    dbConnection.Open();
                    using (SqlCommand cmd = new SqlCommand())
                    {
                        cmd.Connection = dbConnection;
                        cmd.CommandType = CommandType.StoredProcedure;
                        cmd.CommandText = "dbo.uspRahyabAutomaticSmsDelivery_SetDeliveryStatus";
                        cmd.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception e)
            {
                QuickLog.Log("ApplyAutomaticSmsDelivery-error", e.ToLogString(Environment.StackTrace), "");
            }
        }

        /// <summary>
        /// Matching ignores case because of ToUpper: "mt_delivered" maps to Delivered, while any
        /// unlisted text maps to Invalid. A null status throws, and the caller's catch logs it.
        /// </summary>
        private static int TranslateDeliveryStatus(string deliveryStatus)
        {
            var dlrStatus = RahyabAutomaticSmsDelivery.Invalid;
            switch (deliveryStatus.ToUpper())
            {
                case DeliveredStatus:
                    dlrStatus = RahyabAutomaticSmsDelivery.Delivered;
                    break;
                case PendingStatus:
                    dlrStatus = RahyabAutomaticSmsDelivery.Pending;
                    break;
                case FallingOutStatus:
                    dlrStatus = RahyabAutomaticSmsDelivery.FallenFromTower;
                    break;
                case SmsSendFailedStatus:
                    dlrStatus = RahyabAutomaticSmsDelivery.SendFailed;
                    break;
            }

            return (int) dlrStatus;
        }

        /// <summary>
        /// Removes CDATA markers left around the number before normalizing it.
        /// </summary>
        private static string CleanMobileNumber(string mobile)
        {
            return mobile.Replace("![CDATA[", string.Empty)
                         .Replace("]]", string.Empty)
                         .FixMobileNumberWithZeroPrefix();
        }
    }
}
