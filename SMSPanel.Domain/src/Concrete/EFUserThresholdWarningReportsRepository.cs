/*
 * Threshold-warning report data. It reads one report row per user through Entity Framework and
 * calls two stored procedures: chart data for a list of users, and a paged list of users. Both
 * procedure calls take a chart type and a time-interval type, and the interval is converted with
 * GetValue. User ids are sent as an in-memory table-valued parameter. The paging total returns
 * through an output parameter, read after the rows have been loaded.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using SMSPanel.Common.Extensions;
using SMSPanel.Domain.Abstract;
using SMSPanel.Domain.Enums;
using SMSPanel.Domain.Models;

namespace SMSPanel.Domain.Concrete
{
    public class EFUserThresholdWarningReportsRepository : EFRepository<UserThresholdWarningReports>, IUserThresholdWarningReportsRepository
    {
        public EFUserThresholdWarningReportsRepository(ISmsPanelContext smsPanelContext) : base(smsPanelContext)
        {
        }

        public UserThresholdWarningReports GetByUserId(int userId)
        {

            // Returns the first report row of the user, or null when there is none.
            return context.UserThresholdWarningReports.Where(r => r.UserId == userId)
                .FirstOrDefault();
        }

        public IEnumerable<UserThresholdWarningChartDataModel> GetChartData(List<int> userIds, int chartType,
            TimeIntervalType timeIntervalType)
        {
            try
            {
                // The table has a single int column Id to match dbo.IntegerArrayTableType. An
                // empty list sends an empty table, and repeated ids are sent as they are.
                DataTable dtUserIds = new DataTable();
                dtUserIds.Columns.Add("Id", typeof(int));
                foreach (var userId in userIds)
                {
                    dtUserIds.Rows.Add(userId);
                }
                var userIdsParam = new SqlParameter
                {
                    ParameterName = "dtUserIds",
                    SqlDbType = SqlDbType.Structured,
                    Value = dtUserIds,
                    TypeName = "dbo.IntegerArrayTableType"
                };
                SqlParameter chartTypeParam = new SqlParameter() { ParameterName = "chartType", Value = chartType };
                SqlParameter displayTimeIntervalTypeParam = new SqlParameter() { ParameterName = "displayTimeIntervalType", Value = timeIntervalType.GetValue() };
                // Arguments are passed to the procedure by position. ToList runs the query at
                // once, so the caller gets a loaded list.
                var result = context.Database.SqlQuery<UserThresholdWarningChartDataModel>(
                    "dbo.uspUsersThresholdWarning_GetChartData @dtUserIds, @chartType, @displayTimeIntervalType ", userIdsParam, chartTypeParam, displayTimeIntervalTypeParam).ToList();


                return result;
            }
            catch (Exception)
            {
                throw;
            }
        }

        public IEnumerable<UserThresholdWarningInfoModel> GetUserThresholWarningInformation_FristPart(int pageSize, int pageIndex,
            int chartType, TimeIntervalType timeIntervalType, out int totalRecourd)
        {
            try
            {
                var displayTimeIntervalType = timeIntervalType.GetValue();
                SqlParameter pageSizeParam = new SqlParameter() { ParameterName = "pageSize", Value = pageSize };
                SqlParameter pageIndexParam = new SqlParameter() { ParameterName = "pageIndex", Value = pageIndex };
                SqlParameter chartTypeParam = new SqlParameter() { ParameterName = "chartType", Value = chartType };
                SqlParameter displayTimeIntervalTypeParam = new SqlParameter() { ParameterName = "displayTimeIntervalType", Value = timeIntervalType.GetValue() };
                SqlParameter totalRecordParam = new SqlParameter() { ParameterName = "totalRecord", Value = 0, Direction = ParameterDirection.Output };
                // The order in the text, with chartType first, follows the procedure, not this
                // method's signature. Changing the order would bind values to the wrong procedure
                // parameters.
                var result = context.Database.SqlQuery<UserThresholdWarningInfoModel>("dbo.uspUserThresholdWarning_GetUsers @chartType, @pageSize,@pageIndex ,@displayTimeIntervalType , @totalRecord out ",
                chartTypeParam, pageSizeParam, pageIndexParam, displayTimeIntervalTypeParam, totalRecordParam).ToList();
                // Read only after ToList has consumed the results, because SQL Server fills output
                // values after the result set has been read.
                totalRecourd = (int)(totalRecordParam.Value);
                return result;
            }
            catch (Exception)
            {
                throw;
            }
        }
    }
}
