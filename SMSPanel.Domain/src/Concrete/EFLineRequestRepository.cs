/*
 * Reads line requests through two stored procedures: one returns a paged, filtered list, the other
 * checks a line number. Each method builds named SqlParameter objects and lists them in the
 * command text in the procedure's positional order. The call runs on the shared EF context, and
 * any output parameter is read only after the call has finished.
 */
using SMSPanel.Common.Enums;
using SMSPanel.Domain.Abstract;
using SMSPanel.Domain.Enums;
using SMSPanel.Domain.Helpers;
using SMSPanel.Domain.Models;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Data.SqlClient;
using System.Linq;

namespace SMSPanel.Domain.Concrete
{
    public class EFLineRequestRepository : EFRepository<LineRequest>, ILineRequestRepository
    {
        public EFLineRequestRepository(ISmsPanelContext smsPanelContext) : base(smsPanelContext)
        {
        }

        public IEnumerable<LineRequestList> List(int userId, int pageNumber, int pageSize, string query, out int totalRecordsCount)
        {
            // The query is normalized before it is sent: null or empty becomes "", anything else
            // goes through Helper.RemoveInvalidChar, and then it is lowercased.
            query = !string.IsNullOrEmpty(query) ? Helper.RemoveInvalidChar(query) : "";
            query = query.ToLower();

            SqlParameter paramUserId = new SqlParameter
            {
                ParameterName = "userId",
                Value = userId
            };
            SqlParameter paramPageNumber = new SqlParameter
            {
                ParameterName = "pageNumber",
                Value = pageNumber
            };
            SqlParameter paramPageSize = new SqlParameter
            {
                ParameterName = "pageSize",
                Value = pageSize
            };
            SqlParameter paramQuery = new SqlParameter
            {
                ParameterName = "query",
                Value = query
            };
            SqlParameter paramTotalRecordsCount = new SqlParameter
            {
                ParameterName = "totalRecordsCount",
                Value = 0,
                Direction = ParameterDirection.Output
            };
            // ToList has to read the whole result set before the count is read below. SQL Server
            // sets output parameters only once the reader is done, so reading earlier would still
            // see the initial 0.
            var result = context.Database.SqlQuery<LineRequestList>("dbo.uspLineRequests_List @userId, @pageNumber, @pageSize, @query, @totalRecordsCount out", paramUserId, paramPageNumber, paramPageSize, paramQuery, paramTotalRecordsCount).ToList();
            totalRecordsCount = (int)paramTotalRecordsCount.Value;

            return result;
        }

        public bool CheckDuplicateNumber(string lineNumber)
        {
            SqlParameter paramLineNumber = new SqlParameter
            {
                ParameterName = "lineNumber",
                Value = lineNumber
            };
            SqlParameter paramResult = new SqlParameter
            {
                ParameterName = "result",
                Value = false,
                Direction = ParameterDirection.Output
            };
            // DoNotEnsureTransaction keeps EF from wrapping this single call in a transaction of
            // its own.
            context.Database.ExecuteSqlCommand(TransactionalBehavior.DoNotEnsureTransaction, "dbo.uspLineRequests_CheckDuplicateLineNumber @lineNumber, @result out", paramLineNumber, paramResult);

            // The bool cast needs the procedure to set @result. A NULL would come back as DBNull
            // and the cast would throw.
            return (bool)paramResult.Value;
        }
    }
}
