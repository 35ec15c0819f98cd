/*
 * Declares one listing for SMSCodeReaderRespondent rows, filtered by code reader and an int
 * answerType, with paging arguments, a returnAll flag, and the total count and error text returned
 * through out parameters.
 */
using SMSPanel.Domain.Models;
using System.Collections.Generic;

namespace SMSPanel.Domain.Abstract
{
    public interface ISMSCodeReaderRespondentRepository : IRepository<SMSCodeReaderRespondent>
    {
        IEnumerable<SMSCodeReaderRespondentList> List(int smsCodeReaderId, int answerType, int pageIndex, int pageSize, string query, bool returnAll, out int totalRecordsCount, out string errorMessage);
    }
}
