/*
 * Reads operator credit records: the newest saved credit, the previous credit for a user and
 * route, and the credits from the previous day onward. It also produces a panel-versus-operator
 * report paged in memory and lists difference rows since a date. It sends a DataTable of
 * sent-detail rows to a procedure as a table-valued parameter. Single-row lookups order by ID
 * descending and return null when nothing matches.
 */
using Dapper;
using SMSPanel.Common.Enums;
using SMSPanel.Domain.Abstract;
using SMSPanel.Domain.Enums;
using SMSPanel.Domain.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using static SMSPanel.Domain.Helpers.Helper;

namespace SMSPanel.Domain.Concrete
{
    public class EFOperatorCreditRepository : EFRepository<OperatorCredit>, IOperatorCreditRepository
    {
        public EFOperatorCreditRepository(ISmsPanelContext smsPanelContext) : base(smsPanelContext)
        {
        }

        public OperatorCredit GetLastSavedCredit()
        {
            return context.OperatorCredits.OrderByDescending(x => x.ID).FirstOrDefault();
        }

        public OperatorCredit GetLast(int id, int userId, SMSRoutes smsRoutes)
        {
            // Ordering by descending ID before FirstOrDefault picks the closest earlier record.
            // For id 50 with matching rows 12, 30 and 49, row 49 is returned.
            return context.OperatorCredits.OrderByDescending(x => x.ID)
                .Where(x => x.ID < id && x.Users_Id == userId && x.SMSRoutes_Id == (int)smsRoutes)
                .FirstOrDefault();
        }

        public IEnumerable<OperatorCreditList> List(int userId, int pageIndex, int pageSize, DateTime startDateTime,
            DateTime endDateTime, out int totalRecordsCount)
        {
            totalRecordsCount = 0;

            SqlParameter paramUserId = new SqlParameter
            {
                ParameterName = "userId",
                Value = userId
            };

            SqlParameter paramStartDateTime = new SqlParameter
            {
                ParameterName = "startDateTime",
                Value = startDateTime
            };

            SqlParameter paramEndDateTime = new SqlParameter
            {
                ParameterName = "endDateTime",
                Value = endDateTime
            };

            // The procedure gets no paging arguments, so the count comes from the first row's
            // TotalRecordsCount and stays 0 when there are no rows. For example, pageIndex 3 with
            // pageSize 10 skips 20 rows and takes 10, and a pageIndex of 1 or less skips nothing.
            var result = context.Database.SqlQuery<OperatorCreditList>("dbo.uspOperatorCredits_Report_ComparePanelAndOperator @userId, @startDateTime, @endDateTime", paramUserId, paramStartDateTime, paramEndDateTime).ToList();
            var firstRow = result.FirstOrDefault();
            if (firstRow != null)
            {
                totalRecordsCount = firstRow.TotalRecordsCount;
            }

            // The report returns every row, so the 1-based page is cut here.
            return result.Skip((pageIndex - 1) * pageSize).Take(pageSize).ToList();
        }

        public IEnumerable<OperatorCredit> GetCurrDayOperatorCredit(DateTime currDate)
        {
            // The cutoff is 00:00 of the day before currDate, whatever its time of day.
            var date = currDate.AddDays(-1).Date;
            return context.OperatorCredits.OrderByDescending(d => d.ID).Where(o => o.Date >= date).ToList();
        }

        public IEnumerable<OperatorCreditDifferenceList> GetOperatorCreditsDifference(DateTime startDate, int pageSize, int pageNumber)
        {
            // The NOLOCK hint reads without waiting on row locks. The column aliases must match
            // the property names of OperatorCreditDifferenceList so that SqlQuery can fill them.
            var query = "select d.SMSRoute_Id as SMSRoutId, d.DifferenceAmount as DifferenceAmount, d.CreateDateTime as DifferenceDateTime " +
                        "from[DifferenceConsumedVsOperator_Credits]  d with(nolock) where d.CreateDateTime >= @startDate order by d.Id desc ";

            SqlParameter paramStartDate = new SqlParameter
            {
                ParameterName = "startDate",
                Value = startDate
            };

            var result = context.Database.SqlQuery<OperatorCreditDifferenceList>(query, paramStartDate).ToList();
            return result;
        }

        public int InsertDifferenceOperatorCreditAndOperatorConsumed(DataTable data, int userId)
        {
            // The DataTable's columns must match dbo.OperatorSentDetailsReportTableType.
            // SqlDbType.Structured sends the table as a table-valued parameter.
            SqlParameter paramOperatorSentDetailsReport = new SqlParameter
            {
                ParameterName = "operatorSentDatailsReport",
                TypeName = "dbo.OperatorSentDetailsReportTableType",
                SqlDbType = SqlDbType.Structured,
                Value = data
            };
            SqlParameter paramUserId = new SqlParameter
            {
                ParameterName = "userId",
                Value = userId
            };

            // This call does not pass DoNotEnsureTransaction, so EF wraps it in a transaction when
            // none is open. It returns the affected-row count that the server reports.
            return context.Database.ExecuteSqlCommand(
                "dbo.uspOperatorCredits_InsertDifferenceConsumedVsOperator_Credits @operatorSentDatailsReport, @userId ",
                paramOperatorSentDetailsReport, paramUserId);
        }
    }
}
