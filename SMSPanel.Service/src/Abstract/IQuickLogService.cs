/*
 * Pages through quick-log entries by query, returning one page and the total count as out.
 */
using System.Collections.Generic;
using SMSPanel.Service.Models;

namespace SMSPanel.Service.Abstract
{
    public interface IQuickLogService
    {
        IEnumerable<QuickLogModel> List(string query, int pageNumber, int pageSize, out int totalItemsCount);
    }
}
