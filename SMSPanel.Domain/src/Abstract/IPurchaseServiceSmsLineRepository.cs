/*
 * Adds lookups over PurchaseServiceSmsLine records: a paged list filtered by user, parent user and
 * line number, a duplicate check on a number, a presence check and a fetch by user.
 */
using SMSPanel.Domain.Models;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace SMSPanel.Domain.Abstract
{
    public interface IPurchaseServiceSmsLineRepository : IRepository<PurchaseServiceSmsLine>
    {
        /// <summary>
        /// Returns one page and reports a total count through the out parameter.
        /// </summary>
        IEnumerable<PurchaseServiceSmsLineList> List(int userId, int parentUserId, string lineNumber, int pageNumber, int pageSize, out int totalRecordsCount);

        bool CheckDuplicateNumber(string lineNumber);

        bool HasServiceSmsLine(int userId);

        PurchaseServiceSmsLine GetByUserId(int userId);
    }
}
