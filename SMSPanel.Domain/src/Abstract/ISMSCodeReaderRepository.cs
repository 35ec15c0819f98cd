/*
 * Declares SMSCodeReader data access: paged listing per user with a total count, duplicate checks
 * on title and line, a DataTable bulk import of codes, message-status listing and update keyed by
 * Enums.DeviceReplyMessageStatus, and lookup by SMS line.
 */
using SMSPanel.Domain.Models;
using System.Collections.Generic;
using System.Data;

namespace SMSPanel.Domain.Abstract
{
    public interface ISMSCodeReaderRepository : IRepository<SMSCodeReader>
    {
        IEnumerable<SMSCodeReaderList> List(int userId, int pageNumber, int pageSize, string query, out int totalRecordsCount);

        bool CheckDuplicateTitle(int id, int userId, string title);

        /// <summary>
        /// Besides the bool result, hands back repetitiveCodes and a message through out
        /// parameters.
        /// </summary>
        bool BulkInsert(int smsCodeReaderId, bool overwriteExistsCode, DataTable codeReaderCodes, out string repetitiveCodes, out string message);

        bool CheckDuplicateCode(int id, int smsLinesId, bool isActive);

        IEnumerable<SMSCodeReaderMessageStatusManagment> GetList(Enums.DeviceReplyMessageStatus status, string query, int pageIndex, int pageSize, out int totalRecordsCount);

        /// <summary>
        /// ids is a single string, so several ids travel joined in one value.
        /// </summary>
        bool UpdateMessageStatus(Enums.DeviceReplyMessageStatus status, string ids, string desc);

        SMSCodeReader GetBySmsLineId(int smsLineId);
    }
}
