/*
 * Queries the codes of one code reader through a text filter, and checks whether a code is already
 * taken inside the same reader.
 */
using System.Collections.Generic;
using System.Linq;
using SMSPanel.Domain.Abstract;
using SMSPanel.Domain.Models;

namespace SMSPanel.Domain.Concrete
{
    public class EFSMSCodeReaderCodeRepository : EFRepository<SMSCodeReaderCode>, ISMSCodeReaderCodeRepository
    {
        public EFSMSCodeReaderCodeRepository(ISmsPanelContext smsPanelContext) : base(smsPanelContext)
        {

        }

        #region repositories methods

        public IEnumerable<SMSCodeReaderCode> List(int smsCodeReaderId, int pageNumber, int pageSize, string query)
        {
            // Matches the search text case-insensitively in Answer or Code, and an empty query
            // matches every code of the reader. The result is untracked, ordered newest ID first,
            // and returned as a query that has not run yet.
            return context.SMSCodeReaderCodes.AsNoTracking().Where(x => x.SMSCodeReaders_ID == smsCodeReaderId && (x.Answer.ToLower().Contains(query.ToLower()) || x.Code.ToLower().Contains(query.ToLower()) || string.IsNullOrEmpty(query))).OrderByDescending(x => x.ID);
        }

        public bool CheckDuplicateCode(int smsCodeReaderId, int id, string code)
        {
            // Skips the row whose ID equals id, so an edited code is not counted as its own
            // duplicate. Codes only clash within the same reader.
            return context.SMSCodeReaderCodes.Any(x => x.ID != id && x.SMSCodeReaders_ID == smsCodeReaderId && x.Code == code);
        }
        #endregion
    }
}
