/*
 * Fetches one page of line blacklist rows from a stored procedure. The filters are user, text
 * query and a date range. A total count comes back through an output parameter.
 */
namespace SMSPanel.Domain.Concrete
{
    using Abstract;
    using Models;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;
    using System.Linq;

    public class EFLineBlackListRepository : EFRepository<LineBlackList>, ILineBlackListRepository
    {
        public EFLineBlackListRepository(ISmsPanelContext smsPanelContext)
            : base(smsPanelContext)
        {
        }

        public IEnumerable<LineBlackList> GetAll(int pageSize, int pageNumber, int userId, string query, DateTime fromDate, DateTime toDate, out int totalItemsCount)
        {
            // A null query is sent as an empty string, because a null Value would leave the
            // parameter unsupplied.
            var _query = new SqlParameter { ParameterName = "query", Value = query ?? string.Empty };
            var _userId = new SqlParameter { ParameterName = "userId", Value = userId };
            var _pageNumber = new SqlParameter { ParameterName = "pageNumber", Value = pageNumber };
            var _fromDate = new SqlParameter { ParameterName = "fromDate", Value = fromDate };
            var _toDate = new SqlParameter { ParameterName = "toDate", Value = toDate };
            var _pageSize = new SqlParameter { ParameterName = "pageSize", Value = pageSize };
            var _totalItemsCount = new SqlParameter { ParameterName = "totalItemsCount", SqlDbType = SqlDbType.Int, Direction = ParameterDirection.Output };
            // EF binds these parameters by name, so the argument order does not have to match
            // their order in the SQL text. ToList reads the rows through to the end so the output
            // value becomes available.
            var listModels = context.Database.SqlQuery<LineBlackList>("dbo.uspCancellationRequests @userId, @query, @pageNumber, @pageSize, @fromDate, @toDate, @totalItemsCount out", _userId, _query, _pageNumber, _pageSize, _fromDate, _toDate, _totalItemsCount).ToList();
            // Convert.ToInt32 maps a null reference to 0 but throws on DBNull. If the procedure
            // leaves the count unset, this line throws.
            totalItemsCount = Convert.ToInt32(_totalItemsCount.Value);
            return listModels;
        }
    }
}
