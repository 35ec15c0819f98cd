/*
 * Adds a paged poll listing whose total comes through an out parameter. It also checks for
 * duplicate titles and for duplicate SMS lines, the latter given an active flag.
 */
using System.Collections.Generic;
using SMSPanel.Domain.Models;

namespace SMSPanel.Domain.Abstract
{
    public interface IPollRepository : IRepository<Poll>
    {
        IEnumerable<PollList> List(int userId,int pageNumber, int pageSize, string query, out int totalRecordsCount);
        bool CheckDuplicateTitle(int id,int userId, string title);
        bool CheckDuplicateSMSLine(int id,int userId, int smsLinesId,bool isActive);
    }
}
