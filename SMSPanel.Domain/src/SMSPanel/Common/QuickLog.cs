using System;
using System.Collections.Specialized;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Net;
using SMSPanel.Common.Extensions;

namespace SMSPanel.Common
{
    /// <summary>
    /// Quick operational log. Each entry is a row of the QuickLogs table (Subject, Description,
    /// CreateDateTime, DuplicateChecksum), the rows the service lists through dbo.uspQuickLogsList.
    /// Logging never throws: an entry that cannot be written goes to the trace listeners instead.
    /// </summary>
    public static class QuickLog
    {
        /// <summary>
        /// Logger name that also sends the entry to the Telegram chat named in appSettings
        /// (TelegramLoggerApiUrl, TelegramLoggerBotToken, TelegramLoggerChatId). Without those
        /// settings the entry is only stored.
        /// </summary>
        public const string TelegramLogger = "Telegram";

        private static bool? _verboseLog;

        /// <summary>
        /// Whether the detailed step-by-step entries are written. Starts from the appSettings
        /// value VerboseLog ("true" turns it on, anything else or a missing key leaves it off) and
        /// can be switched for the whole process.
        /// </summary>
        public static bool VerboseLog
        {
            get
            {
                if (!_verboseLog.HasValue)
                {
                    bool configured;
                    _verboseLog = bool.TryParse(ConfigurationManager.AppSettings["VerboseLog"], out configured) && configured;
                }
                return _verboseLog.Value;
            }
            set { _verboseLog = value; }
        }

        /// <summary>
        /// Writes one entry. The checksum of subject and description is stored with it, so
        /// repeated entries can be found. logger is empty for the table only, or TelegramLogger to
        /// send the entry to Telegram as well.
        /// </summary>
        public static void Log(string subject, string description = "", string logger = "")
        {
            subject = subject ?? string.Empty;
            description = description ?? string.Empty;
            try
            {
                using (var connection = new SqlConnection(GetConnectionString()))
                using (var command = new SqlCommand
                {
                    Connection = connection,
                    CommandType = CommandType.Text,
                    CommandText = "insert into dbo.QuickLogs (Subject, Description, CreateDateTime, DuplicateChecksum) " +
                                  "values (@subject, @description, @createDateTime, checksum(@subject, @description))"
                })
                {
                    command.Parameters.Add(new SqlParameter("subject", SqlDbType.NVarChar, -1) { Value = subject });
                    command.Parameters.Add(new SqlParameter("description", SqlDbType.NVarChar, -1) { Value = description });
                    command.Parameters.Add(new SqlParameter("createDateTime", SqlDbType.DateTime) { Value = DateTime.Now });
                    connection.Open();
                    command.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine(string.Format("QuickLog {0:yyyy-MM-dd HH:mm:ss} {1}: {2} (not stored: {3})",
                    DateTime.Now, subject, description, ex.GetExceptionErrorMessage()));
            }

            if (logger == TelegramLogger)
                SendToTelegram(subject + Environment.NewLine + description);
        }

        /// <summary>
        /// The messages of the exception and its inner exceptions; see
        /// ExceptionExtensionMethods.GetExceptionErrorMessage.
        /// </summary>
        public static string GetExceptionErrorMessage(Exception exception)
        {
            return exception.GetExceptionErrorMessage();
        }

        /// <summary>
        /// The SmsPanelContext connection string the repositories use, or the connection string
        /// SmsPanelConnection when the configuration has no SmsPanelContext entry.
        /// </summary>
        private static string GetConnectionString()
        {
            var entry = ConfigurationManager.ConnectionStrings["SmsPanelContext"]
                        ?? ConfigurationManager.ConnectionStrings["SmsPanelConnection"];
            return entry != null ? entry.ConnectionString : null;
        }

        private static void SendToTelegram(string text)
        {
            var apiUrl = ConfigurationManager.AppSettings["TelegramLoggerApiUrl"];
            var botToken = ConfigurationManager.AppSettings["TelegramLoggerBotToken"];
            var chatId = ConfigurationManager.AppSettings["TelegramLoggerChatId"];
            if (string.IsNullOrWhiteSpace(apiUrl) || string.IsNullOrWhiteSpace(botToken) || string.IsNullOrWhiteSpace(chatId))
                return;
            try
            {
                using (var client = new WebClient())
                {
                    client.UploadValues(apiUrl.TrimEnd('/') + "/bot" + botToken + "/sendMessage",
                        new NameValueCollection { { "chat_id", chatId }, { "text", text } });
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine("QuickLog Telegram send failed: " + ex.GetExceptionErrorMessage());
            }
        }
    }
}
