/*
 * Fetches one page of quick-log entries by running the dbo.uspQuickLogsList stored procedure
 * through the Entity Framework context, then reads the total matching count from its output
 * parameter.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using SMSPanel.Domain.Models;
using SMSPanel.Service.Abstract;
using SMSPanel.Service.Models;
using System.Data.Entity;

namespace SMSPanel.Service.Concrete
{
    public class QuickLogService : IQuickLogService
    {
        private readonly SmsPanelContext _context;

        public QuickLogService(SmsPanelContext context)
        {
            _context = context;
        }

        public IEnumerable<QuickLogModel> List(string query, int pageNumber, int pageSize, out int totalItemsCount)
        {
            // A null query is sent as an empty string.
            var queryParam = new SqlParameter
            {
                ParameterName = "query",
                Value = query ?? string.Empty
            };
            var pageNumberParam = new SqlParameter
            {
                ParameterName = "pageNumber",
                Value = pageNumber
            };
            var pageSizeParam = new SqlParameter
            {
                ParameterName = "pageSize",
                Value = pageSize
            };
            // The output parameter needs an explicit SqlDbType because it has no value from which
            // to infer a type.
            var totalItemsCountParam = new SqlParameter
            {
                ParameterName = "totalItemsCount",
                SqlDbType = SqlDbType.Int,
                Direction = ParameterDirection.Output
            };


            // ToList reads every row before the output value is used, because output parameters
            // are only filled in once the result set has been consumed.
            var result = _context.Database.SqlQuery<QuickLogModel>("dbo.uspQuickLogsList @query, @pageNumber, @pageSize, @totalItemsCount out",
                queryParam,
                pageNumberParam, pageSizeParam, totalItemsCountParam).ToList();
            totalItemsCount = Convert.ToInt32(totalItemsCountParam.Value);
            return result;
        }
    }
}
