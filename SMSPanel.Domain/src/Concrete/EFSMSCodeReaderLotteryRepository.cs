/*
 * Lists lottery rows of a code reader, found through each row's respondent, and runs the stored
 * procedure that generates the lottery for a reader. That procedure reports its outcome through an
 * output flag.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Linq;
using SMSPanel.Domain.Abstract;
using SMSPanel.Domain.Models;

namespace SMSPanel.Domain.Concrete
{
    public class EFSMSCodeReaderLotteryRepository : EFRepository<SMSCodeReaderLottery>, ISMSCodeReaderLotteryRepository
    {
        public EFSMSCodeReaderLotteryRepository(ISmsPanelContext smsPanelContext) : base(smsPanelContext)
        {

        }

        #region repositories methods

        public IEnumerable<SMSCodeReaderLottery> List(int smsCodeReaderId, int pageNumber, int pageSize, string query)
        {
            // Filters on the respondent's reader id, so only lotteries of this reader's
            // respondents appear, in ascending ID order. The query is untracked and does not run
            // until enumerated.
            return context.SMSCodeReaderLotteries.AsNoTracking().Where(x => x.SMSCodeReaderRespondent.SMSCodeReaders_ID == smsCodeReaderId).OrderBy(x => x.ID);
        }


        public IEnumerable<SMSCodeReaderLottery> List(int smsCodeReaderId)
        {
            return context.SMSCodeReaderLotteries.AsNoTracking().Where(x => x.SMSCodeReaderRespondent.SMSCodeReaders_ID == smsCodeReaderId).OrderBy(x => x.ID);

        }

        public bool GenerateLottery(int smsCodeReaderId, int count)
        {
            var countParam = new System.Data.SqlClient.SqlParameter { ParameterName = "count", Value = count };
            var smsCodeReaderIdParam = new System.Data.SqlClient.SqlParameter { ParameterName = "smsCodeReaderId", Value = smsCodeReaderId };
            var resultParam = new System.Data.SqlClient.SqlParameter { ParameterName = "result", Value = false, Direction = ParameterDirection.Output };
            // DoNotEnsureTransaction stops Entity Framework from wrapping the call in its own
            // transaction. Arguments are passed by position, so their order in the text must
            // follow the procedure's parameter list.
            context.Database.ExecuteSqlCommand(TransactionalBehavior.DoNotEnsureTransaction, "dbo.uspSMSCodeReaderRespondents_GenerateLottery @smsCodeReaderId, @count, @result out", smsCodeReaderIdParam, countParam, resultParam);
            return (bool)resultParam.Value;
        }
        #endregion
    }
}
