/*
 * Serves line tariffs. It offers a paged list from a stored procedure, an ID-and-title list of a
 * user's tariffs, the rows of dbo.uspLineRequests_GetHeadNumbers for a user, and a procedure call
 * that generates a tariff's prices. Procedure calls pass named SqlParameter objects and return
 * counts or flags through output parameters, which are read only after the call completes.
 */
using SMSPanel.Common.Enums;
using SMSPanel.Domain.Abstract;
using SMSPanel.Domain.Enums;
using SMSPanel.Domain.Helpers;
using SMSPanel.Domain.Models;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Data.SqlClient;
using System.Linq;

namespace SMSPanel.Domain.Concrete
{
    public class EFLineTariffRepository : EFRepository<LineTariff>, ILineTariffRepository
    {
        public EFLineTariffRepository(ISmsPanelContext smsPanelContext) : base(smsPanelContext)
        {
        }

        public IEnumerable<LineTariffList> List(int userId, int pageNumber, int pageSize, string query, out int totalRecordsCount)
        {
            // Null or empty becomes "", otherwise Helper.RemoveInvalidChar is applied; the result
            // is then lowercased.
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
            // The count must be read after ToList, because output values are set only once the
            // result set has been fully read. A NULL count would make the int cast throw.
            var result = context.Database.SqlQuery<LineTariffList>("dbo.uspLineTariffs_List @userId, @pageNumber, @pageSize, @query, @totalRecordsCount out", paramUserId, paramPageNumber, paramPageSize, paramQuery, paramTotalRecordsCount).ToList();
            totalRecordsCount = (int)paramTotalRecordsCount.Value;

            return result;
        }

        public IEnumerable<LineTariffList> GetUserLineTariffs(int userId)
        {
            // Only ID and Title are filled. The query is deferred and runs against the database
            // when first enumerated.
            return context.LineTariffs.AsNoTracking().Where(x => x.Users_ID_Creator == userId)
                .Select(x => new LineTariffList
                {
                    ID = x.ID,
                    Title = x.Title
                });
        }

        public IEnumerable<LineHeadNumber> GetLineHeadNumbers(int userId)
        {
            SqlParameter paramUserId = new SqlParameter
            {
                ParameterName = "userId",
                Value = userId
            };

            // ToList runs the procedure here rather than when the caller enumerates the result.
            return context.Database.SqlQuery<LineHeadNumber>("dbo.uspLineRequests_GetHeadNumbers @userId", paramUserId)
                .ToList();
        }

        public bool AutoGeneratePrices(int userId, int lineTariffId)
        {
            SqlParameter paramUserId = new SqlParameter
            {
                ParameterName = "userId",
                Value = userId
            };
            // The C# name lineTariffId is sent as @tariffId, and the command text must use that
            // same name.
            SqlParameter paramLineTariffId = new SqlParameter
            {
                ParameterName = "tariffId",
                Value = lineTariffId
            };
            SqlParameter paramResult = new SqlParameter
            {
                ParameterName = "result",
                Value = false,
                Direction = ParameterDirection.Output
            };
            // DoNotEnsureTransaction stops EF from adding its own transaction, so any transaction
            // comes from the procedure or from an outer transaction already open.
            context.Database.ExecuteSqlCommand(TransactionalBehavior.DoNotEnsureTransaction, "dbo.uspLineTariffs_AutoGeneratePrices @userId, @tariffId, @result out", paramUserId, paramLineTariffId, paramResult);

            // The cast throws if the procedure leaves @result NULL.
            return (bool)paramResult.Value;
        }
    }
}
