/*
 * Declares one paged LineBlackList query filtered by user, query text and date range, which
 * returns the total item count through an out parameter.
 */
using SMSPanel.Domain.Models;
using System;
using System.Collections.Generic;

namespace SMSPanel.Domain.Abstract
{
    public interface ILineBlackListRepository : IRepository<LineBlackList>
    {
        IEnumerable<LineBlackList> GetAll(int pageSize, int pageNumber, int userId, string query, DateTime fromDate, DateTime toDate, out int totalItemsCount);
    }
}
