using Dapper;
using SMSPanel.Domain.Abstract;
using SMSPanel.Domain.Helpers;
using SMSPanel.Domain.Models;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace SMSPanel.Domain.Concrete
{
    /// <summary>
    /// Location requests are listed per user through stored procedures.
    /// </summary>
    public class EFLBSRequestRepository : EFRepository<LBSRequest>, ILBSRequestRepository
    {
        public EFLBSRequestRepository(ISmsPanelContext smsPanelContext)
            : base(smsPanelContext)
        {
        }

        public IEnumerable<LBSRequest> List(int userId, string query)
        {
            using (var connection = Helper.GetSmsPanelSqlDbConnection())
            {
                var queryParameters = new DynamicParameters();
                queryParameters.Add("@userId", userId, System.Data.DbType.Int32);
                // The query is passed as given, without the RemoveInvalidChar and lowercasing that
                // the paged overload applies.
                queryParameters.Add("@query", query, System.Data.DbType.String);

                return connection.Query<LBSRequest>("dbo.uspLBSRequest_List", queryParameters, commandTimeout: Helper.SqlCommandTimeout, commandType: System.Data.CommandType.StoredProcedure);
            }
        }

        public IEnumerable<LBSRequest> List(int userId, string query, int pageNumber, int pageSize, out int totalRecordsCount)
        {
            // Blocks the calling thread for 1.5 seconds on every call before any database work.
            System.Threading.Thread.Sleep(1500);

            // Same search-text normalisation as the other paged lists: null or empty becomes "",
            // otherwise invalid characters are removed, then lowercased.
            query = !string.IsNullOrEmpty(query) ? Helper.RemoveInvalidChar(query) : "";
            query = query.ToLower();

            SqlParameter parameter1 = new SqlParameter { ParameterName = "userId", Value = userId };
            SqlParameter parameter2 = new SqlParameter { ParameterName = "query", Value = query };
            SqlParameter parameter3 = new SqlParameter { ParameterName = "pageNumber", Value = pageNumber };
            SqlParameter parameter4 = new SqlParameter { ParameterName = "pageSize", Value = pageSize };
            SqlParameter parameter5 = new SqlParameter { ParameterName = "totalRecordsCount", Value = 0, Direction = System.Data.ParameterDirection.Output };

            // Parameters are passed positionally in the EXEC text, so their order must follow the
            // procedure.
            List<LBSRequest> result = context.Database.SqlQuery<LBSRequest>("dbo.uspLBSRequest_ListPaged  @userId, @query, @pageNumber, @pageSize, @totalRecordsCount out", parameter1, parameter2, parameter3, parameter4, parameter5).ToList();

            // Read after ToList() so that the procedure's total is present.
            totalRecordsCount = (int)parameter5.Value;

            return result;
        }
    }
}
