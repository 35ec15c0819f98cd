/*
 * Stores provider delivery reports in the database and later has the database apply them.
 * SaveAutomaticSmsDelivery turns each report into a row of a DataTable and passes the whole table
 * to one stored procedure as a structured parameter. ApplyAutomaticSmsDelivery then runs a second
 * procedure with no parameters, so any work on the stored rows happens in the database. Both
 * methods log and swallow every exception, so callers get no sign of failure.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using SMSPanel.ArianTellWebService.Models;
using SMSPanel.Common;
using SMSPanel.Common.Extensions;

namespace SMSPanel.Service.Concrete
{
  public static class ArianTellAutoDeliveryService
  {
    private const string DeliveredStatus = "Delivered";
    private const string PendingStatus = "Accepted";
    private const string FallingOutStatus = "Sent";
    private const string SmsSendFailedStatus = "NotSent";
    /// <summary>
    /// Read once when the type is first used; if the "SmsPanelContext" entry is missing, the type
    /// fails to initialize.
    /// </summary>
    private static readonly string ConnectionString = ConfigurationManager.ConnectionStrings["SmsPanelContext"].ConnectionString;

    public static void SaveAutomaticSmsDelivery(IEnumerable<ArianTellSmsStatusModel> smsDeliveries)
    {
      try
      {
        using (SqlConnection connection = new SqlConnection(ConfigurationManager.ConnectionStrings["SmsPanelContext"].ConnectionString))
        {
          connection.Open();
          using (SqlCommand cmd1 = new SqlCommand()
          {
            Connection = connection,
            CommandType = CommandType.StoredProcedure,
            CommandText = "dbo.uspArianTellAutomaticSmsDelivery_Insert"
          })
          {
            // Rows are added by position, so the column order here must match
            // dbo.ArianTellAutomaticSmsDeliveryTableType.
            DataTable table = new DataTable();
            table.Columns.Add("Mobile", typeof (string));
            table.Columns.Add("DeliveryStatus", typeof (string));
            table.Columns.Add("DeliveryTime", typeof (DateTime));
            table.Columns.Add("BatchId", typeof (string));
            foreach (ArianTellSmsStatusModel smsDelivery in smsDeliveries)
            {
              // A blank MessageId is replaced by a new GUID on the caller's own object, so every
              // row gets a non-empty BatchId.
              if (string.IsNullOrEmpty(smsDelivery.MessageId))
                smsDelivery.MessageId = Guid.NewGuid().ToString();
              // DeliveryTime is the server's local time when the row is built, not a time sent by
              // the provider.
              table.Rows.Add((object) ArianTellAutoDeliveryService.CleanMobileNumber(smsDelivery.Mobile), (object) smsDelivery.status, (object) DateTime.Now, (object) smsDelivery.MessageId);
            }
            SqlParameter sqlParameter = new SqlParameter()
            {
              ParameterName = "smsDeliveries",
              SqlDbType = SqlDbType.Structured,
              Value = (object) table,
              TypeName = "dbo.ArianTellAutomaticSmsDeliveryTableType"
            };
            cmd1.Parameters.Add(sqlParameter);
            // All reports go to the database in this single call.
            cmd1.ExecuteNonQuery();
          }
        }
      }
      catch (Exception ex)
      {
        // A single bad report, such as a null Mobile, lands here and drops the whole batch.
        QuickLog.Log("SaveAutomaticSmsDeliveryError", CommonHelper.GetExceptionErrorMessage(ex), "");
      }
    }

    public static void ApplyAutomaticSmsDelivery()
    {
      try
      {
        using (SqlConnection connection = new SqlConnection(ArianTellAutoDeliveryService.ConnectionString))
        {
          connection.Open();
          using (SqlCommand cmd1 = new SqlCommand()
          {
            Connection = connection,
            CommandType = CommandType.StoredProcedure,
            CommandText = "dbo.uspArianTellAutomaticSmsDelivery_SetDeliveryStatus"
          })
            cmd1.ExecuteNonQuery();
        }
      }
      catch (Exception ex)
      {
        QuickLog.Log("ApplyAutomaticSmsDelivery-error", ex.ToLogString(Environment.StackTrace), "");
      }
    }

    /// <summary>
    /// Strips CDATA markers first, e.g. "![CDATA[9121234567]]" becomes "9121234567", then applies
    /// the zero-prefix fix.
    /// </summary>
    private static string CleanMobileNumber(string mobile) => mobile.Replace("![CDATA[", string.Empty).Replace("]]", string.Empty).FixMobileNumberWithZeroPrefix();
  }
}
