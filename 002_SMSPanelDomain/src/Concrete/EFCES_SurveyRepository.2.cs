using Dapper;
using SMSPanel.Domain.Abstract;
using SMSPanel.Domain.DTO;
using SMSPanel.Domain.Helpers;
using SMSPanel.Domain.Models;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace SMSPanel.Domain.Concrete
{
    /// <summary>
    /// Survey reads go through stored procedures. List and ListByScore use Dapper; Search uses the
    /// EF context so it can read an output count.
    /// </summary>
    public class EFCES_SurveyRepository : EFRepository<CES_Survey>, ICES_SurveyRepository
    {
        public EFCES_SurveyRepository(ISmsPanelContext smsPanelContext)
            : base(smsPanelContext)
        {

        }

        public IEnumerable<CesSurveyDetails> List(DateTime fromDate, DateTime toDate, int userId)
        {
            using (var connection = Helper.GetSmsPanelSqlDbConnection())
            {
                var queryParameters = new DynamicParameters();
                queryParameters.Add("@fromDate", fromDate, DbType.DateTime);
                queryParameters.Add("@toDate", toDate, DbType.DateTime);
                queryParameters.Add("@userId", userId, DbType.Int32);

                // Dapper buffers the rows before the connection is disposed.
                // Helper.SqlCommandTimeout sets the command timeout.
                return connection.Query<CesSurveyDetails>("dbo.uspCES_List", queryParameters, commandTimeout: Helper.SqlCommandTimeout, commandType: CommandType.StoredProcedure);
            }
        }

        public IEnumerable<CesSurveyDetails> ListByScore(DateTime fromDate, DateTime toDate, int score, int userId)
        {
            using (var connection = Helper.GetSmsPanelSqlDbConnection())
            {
                var queryParameters = new DynamicParameters();
                queryParameters.Add("@fromDate", fromDate, DbType.DateTime);
                queryParameters.Add("@toDate", toDate, DbType.DateTime);
                // ListByScore sends the score in addition to the date range and user.
                queryParameters.Add("@score", score, DbType.Int32);
                queryParameters.Add("@userId", userId, DbType.Int32);

                return connection.Query<CesSurveyDetails>("dbo.uspCES_ListByScore", queryParameters, commandTimeout: Helper.SqlCommandTimeout, commandType: CommandType.StoredProcedure);
            }
        }

        public IEnumerable<CesSurveyDetails> Search(DateTime fromDate, DateTime toDate, int score, int userId, int pageNumber, int pageSize, string query, out int totalRecordsCount)
        {
            using (var connection = Helper.GetSmsPanelSqlDbConnection())
            {
                // Null or empty search text becomes ""; otherwise invalid characters are removed.
                // The result is then lowercased.
                query = !string.IsNullOrEmpty(query) ? Helper.RemoveInvalidChar(query) : "";
                query = query.ToLower();
                
                SqlParameter parameter1 = new SqlParameter { ParameterName = "pageNumber", Value = pageNumber };
                SqlParameter parameter2 = new SqlParameter { ParameterName = "pageSize", Value = pageSize };
                SqlParameter parameter3 = new SqlParameter { ParameterName = "fromDate", Value = fromDate };
                SqlParameter parameter4 = new SqlParameter { ParameterName = "toDate", Value = toDate };
                SqlParameter parameter5 = new SqlParameter { ParameterName = "score", Value = score };
                SqlParameter parameter6 = new SqlParameter { ParameterName = "userId", Value = userId };
                SqlParameter parameter7 = new SqlParameter { ParameterName = "query", Value = query };
                SqlParameter parameter8 = new SqlParameter { ParameterName = "totalRecordsCount", Value = 0, Direction = ParameterDirection.Output };
                // Parameters are passed positionally in the EXEC text, so their order must follow
                // the procedure's declared order.
                List<CesSurveyDetails> result = context.Database.SqlQuery<CesSurveyDetails>("dbo.uspCES_Search  @pageNumber, @pageSize, @fromDate, @toDate, @score, @userId, @query, @totalRecordsCount out", parameter1, parameter2, parameter3, parameter4, parameter5, parameter6, parameter7, parameter8).ToList();

                // Read after ToList(), since the output value is only set once the reader has been
                // consumed.
                totalRecordsCount = (int)parameter8.Value;

                return result;
            }
        }
    }
}
