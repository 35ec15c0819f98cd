/*
 * Extends the generic repository for line requests with a paged, query-filtered listing whose
 * total comes through an out parameter, and a duplicate line-number check.
 */
using SMSPanel.Domain.Models;
using System.Collections.Generic;

namespace SMSPanel.Domain.Abstract
{
    public interface ILineRequestRepository : IRepository<Models.LineRequest>
    {
        IEnumerable<LineRequestList> List(int userId, int pageNumber, int pageSize, string query,
            out int totalRecordsCount);

        bool CheckDuplicateNumber(string lineNumber);
    }
}
