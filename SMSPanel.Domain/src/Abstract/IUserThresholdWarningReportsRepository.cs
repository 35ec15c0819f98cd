/*
 * Declares access to user threshold-warning reports: a paged summary with its total in
 * totalRecourd, chart data for a list of user ids under the same chartType and TimeIntervalType,
 * and lookup by user id.
 */
using System.Collections.Generic;
using SMSPanel.Domain.Enums;
using SMSPanel.Domain.Models;

namespace SMSPanel.Domain.Abstract
{
    public interface IUserThresholdWarningReportsRepository : IRepository<UserThresholdWarningReports>
    {
        IEnumerable<UserThresholdWarningInfoModel> GetUserThresholWarningInformation_FristPart(int pageSize, int pageIndex, int chartType, TimeIntervalType timeIntervalType, out int totalRecourd);

        IEnumerable<UserThresholdWarningChartDataModel> GetChartData(List<int> userIds, int chartType, TimeIntervalType timeIntervalType);

        UserThresholdWarningReports GetByUserId(int userId);
    }
}
