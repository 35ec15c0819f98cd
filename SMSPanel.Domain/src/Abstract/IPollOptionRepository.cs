/*
 * Adds a paged, query-filtered option listing per poll, and duplicate checks on title and on the
 * correct-option mark that each take the poll and record id.
 */
using System.Collections.Generic;

namespace SMSPanel.Domain.Abstract
{
    public interface IPollOptionRepository : IRepository<Models.PollOption>
    {
        IEnumerable<Models.PollOption> List(int pollId, int pageNumber, int pageSize, string query);
        bool CheckDuplicateTitle(int pollId, int id, string title);
        bool CheckDuplicateCorretOption(int pollId, int id);
    }
}
