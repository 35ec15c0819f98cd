/*
 * Adds a respondent listing per poll and answer type that can return every row. The total count
 * and an error message come through out parameters.
 */
using System.Collections.Generic;
using SMSPanel.Domain.Models;

namespace SMSPanel.Domain.Abstract
{
    public interface IPollRespondentRepository : IRepository<PollRespondent>
    {
        IEnumerable<PollRespondentList> List(int pollId, int answerType, int pageIndex,
            int pageSize, string query, bool returnAll, out int totalRecordsCount,out string errorMessage);
    }
}
