/*
 * Extends the generic repository for secretary records with paged listings whose totals come
 * through out parameters, duplicate checks on title and receiver line, and reply listings.
 */
using System.Collections.Generic;
using SMSPanel.Domain.Models;

namespace SMSPanel.Domain.Abstract
{
    public interface IIntelligentSecretaryRepository : IRepository<IntelligentSecretary>
    {
        IEnumerable<IntelligentSecretaryList> List(int userId, int pageNumber, int pageSize, string query, out int totalRecordsCount);
        bool CheckDuplicateTitle(int id, int userId, string title);
        bool CheckDuplicateReceiver(int id, int userId, int? smsLineId, bool isActive);
        /// <summary>
        /// Imports replies from an Excel file for one record and sender line, returns a success
        /// flag and passes failure text out through errorMessage.
        /// </summary>
        bool BulkInsertRepliesFromExcel(int id, int userId, int senderLineId, string content, string excelFileName, out string errorMessage);
        /// <summary>
        /// The getAll flag is passed together with the page number and size.
        /// </summary>
        IEnumerable<IntelligentSecretaryReplyList> Replies(int id, bool getAll, int pageNumber, int pageSize, string query, out int totalRecordsCount);
    }
}
