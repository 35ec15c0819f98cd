/*
 * Data access for code readers, mostly through stored procedures: a paged list per user, bulk
 * import of codes, a list of reader messages filtered by status, and a status update for several
 * messages at once. Entity Framework queries cover the duplicate checks and the lookup by
 * receiving line. Totals, messages and success flags come back in output parameters, which are
 * read only after the command has run. For SqlQuery that means after ToList.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Data.SqlClient;
using System.Linq;
using SMSPanel.Common.Extensions;
using SMSPanel.Domain.Abstract;
using SMSPanel.Domain.Enums;
using SMSPanel.Domain.Helpers;
using SMSPanel.Domain.Models;

namespace SMSPanel.Domain.Concrete
{
    public class EFSMSCodeReaderRepository : EFRepository<SMSCodeReader>, ISMSCodeReaderRepository
    {
        public EFSMSCodeReaderRepository(ISmsPanelContext smsPanelContext) : base(smsPanelContext)
        {
        }

        #region repositories methods

        public IEnumerable<SMSCodeReaderList> List(int userId, int pageNumber, int pageSize, string query, out int totalRecordsCount)
        {
            // Null or empty search text becomes an empty string, so the procedure never receives
            // null. Other text is passed through Helper.RemoveInvalidChar and then lowercased.
            query = !string.IsNullOrEmpty(query) ? Helper.RemoveInvalidChar(query) : "";
            query = query.ToLower();
            var userIdParam = new SqlParameter() { ParameterName = "userId", Value = userId };
            var pageNumberParam = new SqlParameter() { ParameterName = "pageNumber", Value = pageNumber };
            var pageSizeParam = new SqlParameter() { ParameterName = "pageSize", Value = pageSize };
            var queryParam = new SqlParameter() { ParameterName = "query", Value = query };
            var totalRecordsCountParam = new SqlParameter() { ParameterName = "totalRecordsCount", Value = 0, Direction = ParameterDirection.Output };
            // ToList must run before totalRecordsCount is read. SqlQuery is lazy, and output
            // values are filled in only after the result set has been consumed.
            var result = context.Database.SqlQuery<SMSCodeReaderList>("dbo.uspSMSCodeReader_List @userId, @pageNumber, @pageSize, @query, @totalRecordsCount out",
                userIdParam, pageNumberParam, pageSizeParam, queryParam, totalRecordsCountParam).ToList();
            totalRecordsCount = (int)(totalRecordsCountParam.Value);
            return result;
        }

        public bool CheckDuplicateTitle(int id, int userId, string title)
        {
            // id excludes the reader being edited. A title only has to be unique among the readers
            // created by the same user.
            return context.SMSCodeReaders.Any(x => x.ID != id && x.Users_ID_Creator == userId && x.Title == title);

        }

        public bool BulkInsert(int smsCodeReaderId, bool overwriteExistsCode, DataTable codeReaderCodes, out string repetitiveCodes, out string message)
        {
            SqlParameter smsCodeReaderIdParam = new SqlParameter() { ParameterName = "smsCodeReaderId", Value = smsCodeReaderId };
            // The DataTable goes in as a table-valued parameter, so its columns must match
            // dbo.SMSCodeReaderCodesTableType in order and type.
            SqlParameter codeReaderCodesParam = new SqlParameter() { ParameterName = "codeReaderCodes", SqlDbType = SqlDbType.Structured, Value = codeReaderCodes, TypeName = "dbo.SMSCodeReaderCodesTableType" };
            SqlParameter overwriteExistsCodeParam = new SqlParameter() { ParameterName = "overwriteExistsCode", Value = overwriteExistsCode };
            // Size -1 makes the output max-length, so a long list of repeated codes is not cut
            // short. The message output is limited to 1000 characters.
            SqlParameter repetitiveCodesParam = new SqlParameter { ParameterName = "repetitiveCodes", Value = string.Empty, Size = -1, Direction = ParameterDirection.Output };
            SqlParameter messageParam = new SqlParameter() { ParameterName = "message", Value = string.Empty, Size = 1000, Direction = ParameterDirection.Output };
            SqlParameter resultParam = new SqlParameter { ParameterName = "result", Value = false, Direction = ParameterDirection.Output };
            context.Database.ExecuteSqlCommand(TransactionalBehavior.DoNotEnsureTransaction, "dbo.uspSMSCodeReaderCodes_BulkInsert @smsCodeReaderId, @codeReaderCodes, @overwriteExistsCode, @repetitiveCodes out, @message out, @result out", smsCodeReaderIdParam, codeReaderCodesParam, overwriteExistsCodeParam, repetitiveCodesParam, messageParam, resultParam);
            // These casts expect the procedure to set both outputs to strings; a DBNull value
            // would not cast to string.
            message = (string)messageParam.Value;
            repetitiveCodes = (string)repetitiveCodesParam.Value;
            return (bool)resultParam.Value;
        }

        public bool CheckDuplicateCode(int id, int smsLinesId, bool isActive)
        {
            // Checks the receiving line, not a code. It is true when another reader (ID other than
            // id) on smsLinesId has the same IsActive value.
            return context.SMSCodeReaders.Any(x => x.ID != id && x.SMSLines_ID_Receiver == smsLinesId && x.IsActive == isActive);
        }

        public IEnumerable<SMSCodeReaderMessageStatusManagment> GetList(DeviceReplyMessageStatus status, string query, int pageIndex, int pageSize, out int totalRecordsCount)
        {
            try
            {
                // A null query becomes empty and is trimmed before ToArabic converts it for the
                // procedure.
                query = (query ?? string.Empty).Trim().ToArabic();
                var statusParam = new SqlParameter() { ParameterName = "status", Value = status.GetValue() };
                var queryParam = new SqlParameter() { ParameterName = "query", Value = query };
                var pageIndexParam = new SqlParameter() { ParameterName = "pageIndex", Value = pageIndex };
                var pageSizeParam = new SqlParameter() { ParameterName = "pageSize", Value = pageSize };

                var result = context.Database.SqlQuery<SMSCodeReaderMessageStatusManagment>("dbo.uspSMSCodeReaderMessage_GetList  @status, @query, @pageIndex, @pageSize ", statusParam, queryParam, pageIndexParam, pageSizeParam).ToList();
                // The count reported is the number of rows in the returned list, since this
                // procedure gives no output total.
                totalRecordsCount = result.Count;
                return result;
            }
            catch (Exception)
            {
                throw;
            }
        }

        public bool UpdateMessageStatus(DeviceReplyMessageStatus status, string ids, string desc)
        {
            // ids must not be null, because Trim is called on it. It is handed to the procedure as
            // one string.
            ids = ids.Trim();
            var idsParam = new SqlParameter() { ParameterName = "Ids", Value = ids };
            var statusParam = new SqlParameter() { ParameterName = "messageStatus", Value = status.GetValue() };
            // A null desc is sent as DBNull.Value, because a parameter whose Value is null is not
            // sent to SQL Server as NULL.
            var descParam = new SqlParameter() { ParameterName = "desc", Value = (object)desc ?? DBNull.Value };
            var resultParam = new SqlParameter() { ParameterName = "result", Value = false, Direction = ParameterDirection.Output };
            // Unlike the other procedure calls here, this one uses the default behaviour, so
            // Entity Framework wraps it in a transaction when none is open.
            context.Database.ExecuteSqlCommand("dbo.uspSMSCodeReaderMessages_UpdateStatus @messageStatus, @Ids, @desc, @result out", statusParam, idsParam, descParam, resultParam);
            return (bool)resultParam.Value;
        }

        public SMSCodeReader GetBySmsLineId(int smsLineId)
        {
            // Returns the first reader on the line, in no fixed order, or null when there is none.
            return context.SMSCodeReaders.Where(s => s.SMSLines_ID_Receiver == smsLineId).FirstOrDefault();
        }

        #endregion repositories methods
    }
}
