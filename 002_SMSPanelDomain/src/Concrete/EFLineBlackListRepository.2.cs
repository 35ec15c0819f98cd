using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using SMSPanel.Domain.Abstract;
using SMSPanel.Domain.Helpers;
using SMSPanel.Domain.Models;

namespace SMSPanel.Domain.Concrete
{
    public class EFLineBlackListRepository : EFRepository<LineBlackList>, ILineBlackListRepository
    {
        public EFLineBlackListRepository(ISmsPanelContext smsPanelContext)
            : base(smsPanelContext)
        {
        }

        /// <summary>
        /// The signature takes pageSize before pageNumber. The SqlParameters are bound by name, so
        /// only the order inside the EXEC text matters to the procedure.
        /// </summary>
        public IEnumerable<LineBlackList> GetAll(int pageSize, int pageNumber, int userId, string query, DateTime fromDate, DateTime toDate, out int totalItemsCount)
        {
            query = !string.IsNullOrEmpty(query) ? Helper.RemoveInvalidChar(query) : "";
            query = query.ToLower();
            System.Data.SqlClient.SqlParameter parameter1 = new System.Data.SqlClient.SqlParameter { ParameterName = "pageNumber", Value = pageNumber };
            SqlParameter parameter2 = new SqlParameter { ParameterName = "pageSize", Value = pageSize };


            // userId is typed Int explicitly; the other parameters take their SQL type from the
            // assigned value.
            SqlParameter parameter3 = new SqlParameter { ParameterName = "userId", Value = userId, SqlDbType = SqlDbType.Int };
            SqlParameter parameter4 = new SqlParameter { ParameterName = "query", Value = query };
            SqlParameter parameter5 = new SqlParameter { ParameterName = "fromDate", Value = fromDate };
            SqlParameter parameter6 = new SqlParameter { ParameterName = "toDate", Value = toDate };



            SqlParameter parameter7 = new SqlParameter { ParameterName = "totalRecordsCount", Value = 0, Direction = System.Data.ParameterDirection.Output };
            // The positional order in the EXEC text must follow the procedure's declared order.
            List<LineBlackList> result = context.Database.SqlQuery<LineBlackList>("dbo.uspLineBlackList_GetPaged  @pageNumber, @pageSize, @userId, @query, @fromDate, @toDate, @totalRecordsCount out", parameter1, parameter2, parameter3, parameter4, parameter5, parameter6, parameter7).ToList();

            // Only valid after ToList(), once the reader has been consumed.
            totalItemsCount = (int)parameter7.Value;
            return result;
        }
    }
}
