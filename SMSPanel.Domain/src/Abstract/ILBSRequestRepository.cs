/*
 * Declares LBSRequest listings for a user filtered by query text, either whole or paged with the
 * total match count returned as an out value.
 */
using SMSPanel.Domain.Models;
using System.Collections.Generic;

namespace SMSPanel.Domain.Abstract
{
    public interface ILBSRequestRepository : IRepository<LBSRequest>
    {
        IEnumerable<LBSRequest> List(int userId, string query);

        IEnumerable<LBSRequest> List(int userId, string query, int pageNumber, int pageSize, out int totalRecordsCount);
    }
}
