/*
 * Extends the SMSCodeReaderCode repository with a paged, query-filtered list per code reader and a
 * duplicate-code check that also takes an id.
 */
using SMSPanel.Domain.Models;
using System.Collections.Generic;

namespace SMSPanel.Domain.Abstract
{
    public interface ISMSCodeReaderCodeRepository : IRepository<SMSCodeReaderCode>
    {
        IEnumerable<SMSCodeReaderCode> List(int smsCodeReaderId, int pageNumber, int pageSize, string query);

        bool CheckDuplicateCode(int smsCodeReaderId, int id, string code);
    }
}
