/*
 * Reads and changes intelligent-secretary records mostly through stored procedures run on the
 * shared context's Database, getting totals and verdicts back from output parameters. Listing and
 * reply paging clean and lowercase the search text, run the procedure, materialize the rows and
 * only then read the total count. Bulk reply import first asks a remote transfer endpoint to copy
 * the Excel file into place, retrying with pauses. The insert procedure runs only after the copy
 * succeeds; if every attempt fails, the import logs, sends a notification and returns false
 * without touching the database.
 */
using Slack.Services;
using SMSPanel.Common;
using SMSPanel.Domain.Abstract;
using SMSPanel.Domain.Models;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Net;
using SMSPanel.Domain.Helpers;
using System.Threading;

namespace SMSPanel.Domain.Concrete
{
    public class EFIntelligentSecretaryRepository : EFRepository<IntelligentSecretary>,
        IIntelligentSecretaryRepository
    {

        /// <summary>
        /// WebClient whose requests wait up to 10 * 60 * 1000 = 600000 ms (ten minutes) before
        /// timing out, so slow file transfers can finish.
        /// </summary>
        private class MyWebClient : WebClient
        {
            protected override WebRequest GetWebRequest(Uri uri)
            {
                var w = base.GetWebRequest(uri);
                w.Timeout = 10 * 60 * 1000;
                return w;
            }
        }

        /// <summary>
        /// Highest retryCount for a file transfer; counting the first call at 0, the bulk import
        /// makes at most 11 attempts.
        /// </summary>
        private int _MaxCountRetry = 10;
        public EFIntelligentSecretaryRepository(ISmsPanelContext smsPanelContext) : base(smsPanelContext)
        {
        }

        public IEnumerable<IntelligentSecretaryList> List(int userId, int pageNumber, int pageSize, string query,
                                                          out int totalRecordsCount)
        {
            // Null or empty search text becomes an empty string, so ToLower never meets null; any
            // other text has invalid characters stripped first.
            query = !string.IsNullOrEmpty(query) ? Helper.RemoveInvalidChar(query) : "";
            query = query.ToLower();
            var userIdParam = new SqlParameter { ParameterName = "userId", Value = userId };
            var pageNumberParam = new SqlParameter { ParameterName = "pageNumber", Value = pageNumber };
            var pageSizeParam = new SqlParameter { ParameterName = "pageSize", Value = pageSize };
            var queryParam = new SqlParameter { ParameterName = "query", Value = query };
            var totalRecordsCountParam = new SqlParameter { ParameterName = "totalRecordsCount", Value = 0, Direction = ParameterDirection.Output };

            // ToList must run before the output parameter is read: the query is deferred, and the
            // count is filled only once the results have been read, so an earlier read would still
            // see the initial 0.
            var result = context.Database.SqlQuery<IntelligentSecretaryList>(
                "dbo.uspIntelligentSecretaries_List @userId, @pageNumber, @pageSize, @query, @totalRecordsCount out",
                userIdParam, pageNumberParam, pageSizeParam, queryParam, totalRecordsCountParam).ToList();
            totalRecordsCount = (int)totalRecordsCountParam.Value;
            return result;
        }

        public bool CheckDuplicateTitle(int id, int userId, string title)
        {
            // The row whose ID equals id is skipped, so a record is not flagged for its own title,
            // and titles clash only within the same creator.
            return context.Secretaries.Any(x => x.ID != id && x.Title == title && x.Users_ID_Creator == userId);
        }
        public bool CheckDuplicateReceiver(int id, int userId, int? rceiverId, bool isActive)
        {
            var intelligentSecretaryIdParam = new SqlParameter { ParameterName = "intelligentSecretaryId", Value = id };
            var userIdParam = new SqlParameter { ParameterName = "userId", Value = userId };
            // A missing receiver is sent as DBNull; the explicit Int type keeps the parameter
            // typed while its value is null.
            var receiverLineIdParam = new SqlParameter
            { ParameterName = "receiverLineId", SqlDbType = SqlDbType.Int, Value = rceiverId ?? (object)DBNull.Value };
            var isActiveParam = new SqlParameter { ParameterName = "isActive", Value = isActive };
            var resultParam = new SqlParameter { ParameterName = "result", Value = false, Direction = ParameterDirection.Output };

            context.Database.ExecuteSqlCommand("dbo.uspIntelligentSecretaries_CheckDuplicateReceiver @intelligentSecretaryId, @userId, @receiverLineId, @isActive, @result out",
                intelligentSecretaryIdParam,
                userIdParam,
                receiverLineIdParam,
                isActiveParam,
                resultParam);

            // The duplicate verdict comes only from the procedure's @result output.
            return (bool)resultParam.Value;
        }

        /// <summary>
        /// Makes one transfer attempt and returns true when the request completes. On a
        /// WebException it pauses 200 ms and returns false while retryCount is below
        /// _MaxCountRetry; on the last allowed attempt it logs and sends a notification instead.
        /// Other exception types are not caught here.
        /// </summary>
        private bool DownloadFileFromSourceToDestination(string textFilePath, int retryCount)
        {
            var uri = "http://files.transfer-service.example/api/v1/TransferFile/Transfer";

            // Builds the public address from the local file path by replacing the local site root
            // with the site base and turning backslashes into forward slashes; the unchanged path
            // is sent as the destination.
            var remoteUrl = textFilePath.Replace("c:\\sites\\sms\\", "https://panel-site.example/").Replace("\\", "/");
            var localUrl = textFilePath;

            uri = uri + "?remoteUrl=" + remoteUrl + "&localUrl=" + localUrl;
            using (var client = new MyWebClient())
            {
                try
                {
                    client.DownloadString(uri);
                    return true;
                }
                catch (WebException ex)
                {
                    if (retryCount < _MaxCountRetry)
                    {
                        Thread.Sleep(200);
                        return false;
                    }
                    else
                    {
                        QuickLog.Log("DownloadFileFromSourceToDestinationError", ex.Message, "");
                        SlackNotification.SendMessageToSlack(
                     "DownloadFileFromSourceToDestination Error , ex : " + ex.Message + " , Inner : " +
                     ex.InnerException?.Message, "smspanel");
                        return false;
                    }
                }
            }
        }

        public bool BulkInsertRepliesFromExcel(int id, int userId, int senderLineId, string content, string excelFileName, out string errorMessage)
        {
            // Trace when every attempt fails: the call with retryCount 0 pauses 200 ms. Each loop
            // pass then waits 1000 ms, raises retryCount and tries again, up to the call with 10,
            // which logs and ends the loop because 10 < 10 is false.
            var retryCount = 0;
            var result = DownloadFileFromSourceToDestination(excelFileName, retryCount);
            while (!result && retryCount < _MaxCountRetry)
            {
                Thread.Sleep(1000);
                retryCount++;
                result = DownloadFileFromSourceToDestination(excelFileName, retryCount);
            }

            // When the file never arrived, the procedure is skipped and a fixed error message is
            // returned.
            if (!result)
            {
                QuickLog.Log("BulkInsertRepliesFromExcel Error", $"smsId = {id} , textFilePath = {excelFileName}", "");
                SlackNotification.SendMessageToSlack($"BulkInsertRepliesFromExcel smsId = {id} , textFilePath = {excelFileName}", "smspanel");

                errorMessage = "مشکل در درج";
                return false;
            }

            var intelligentSecretaryIdParam = new SqlParameter { ParameterName = "intelligentSecretaryId", Value = id };
            var userIdParam = new SqlParameter { ParameterName = "userId", Value = userId };
            var senderLineIdParam = new SqlParameter { ParameterName = "senderLineId", Value = senderLineId };
            var contentParam = new SqlParameter { ParameterName = "content", Value = content };
            var excelFileNameParam = new SqlParameter { ParameterName = "excelFileName", Value = excelFileName };
            var resultParam = new SqlParameter { ParameterName = "result", Value = true, Direction = ParameterDirection.Output };
            // An output string parameter needs an explicit Size; 1000 caps the message read back
            // from the procedure.
            var errorMessageParam = new SqlParameter { ParameterName = "errorMessage", Value = string.Empty, Size = 1000, Direction = ParameterDirection.Output };

            context.Database.ExecuteSqlCommand("dbo.uspIntelligentSecretaries_BulkInsertRepliesFromExcel @intelligentSecretaryId, @userId, @senderLineId, @content, @excelFileName, @result out, @errorMessage out",
                intelligentSecretaryIdParam,
                userIdParam,
                senderLineIdParam,
                contentParam,
                excelFileNameParam,
                resultParam,
                errorMessageParam);

            // A DBNull message becomes an empty string through ToString.
            errorMessage = errorMessageParam.Value.ToString();
            return (bool)resultParam.Value;
        }

        public IEnumerable<IntelligentSecretaryReplyList> Replies(int id, bool getAll, int pageNumber, int pageSize,
            string query, out int totalRecordsCount)
        {
            // Same search-text cleanup as List; getAll is passed straight to the procedure
            // alongside the paging values.
            query = !string.IsNullOrEmpty(query) ? Helper.RemoveInvalidChar(query) : "";
            query = query.ToLower();
            var intelligentSecretaryIdParam = new SqlParameter { ParameterName = "intelligentSecretaryId", Value = id };
            var getAllParam = new SqlParameter { ParameterName = "getAll", Value = getAll };
            var pageNumberParam = new SqlParameter { ParameterName = "pageNumber", Value = pageNumber };
            var pageSizeParam = new SqlParameter { ParameterName = "pageSize", Value = pageSize };
            var queryParam = new SqlParameter { ParameterName = "query", Value = query };
            var totalRecordsCountParam = new SqlParameter { ParameterName = "totalRecordsCount", Value = 0, Direction = ParameterDirection.Output };

            var result = context.Database.SqlQuery<IntelligentSecretaryReplyList>(
                "dbo.uspIntelligentSecretaryReplies_List  @intelligentSecretaryId, @getAll, @pageNumber, @pageSize, @query, @totalRecordsCount out",
                intelligentSecretaryIdParam, getAllParam, pageNumberParam, pageSizeParam, queryParam, totalRecordsCountParam).ToList();
            // Read only after ToList has consumed the results, for the same reason as in List.
            totalRecordsCount = (int)totalRecordsCountParam.Value;
            return result;
        }
    }
}
