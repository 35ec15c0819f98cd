/*
 * Runs a stored procedure that returns one page of respondents for an SMS code reader, filtered by
 * answer type and a search text. It hands back the rows, a total count and an error message read
 * from the procedure's output parameter, and uses the database context supplied through the base
 * class.
 */
using SMSPanel.Domain.Abstract;
using SMSPanel.Domain.Models;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace SMSPanel.Domain.Concrete
{
    public class EFSMSCodeReaderRespondentRepository : EFRepository<SMSCodeReaderRespondent>, ISMSCodeReaderRespondentRepository
    {
        public EFSMSCodeReaderRespondentRepository(ISmsPanelContext smsPanelContext)
           : base(smsPanelContext)
        {
        }

        public IEnumerable<SMSCodeReaderRespondentList> List(int smsCodeReaderId, int answerType, int pageIndex, int pageSize, string query, bool returnAll, out int totalRecordsCount, out string errorMessage)
        {
            SqlParameter smsCodeReaderIdParam = new SqlParameter { ParameterName = "smsCodeReaderId", Value = smsCodeReaderId };
            SqlParameter answerTypeParam = new SqlParameter { ParameterName = "answerType", Value = answerType };
            SqlParameter pageSizeParam = new SqlParameter { ParameterName = "pageSize", Value = pageSize };
            SqlParameter pageIndexParam = new SqlParameter { ParameterName = "pageIndex", Value = pageIndex };
            // A null search is sent as an empty string, so the procedure always receives a value.
            SqlParameter queryParam = new SqlParameter { ParameterName = "query", Value = query ?? string.Empty };
            SqlParameter returnAllParam = new SqlParameter { ParameterName = "returnAll", Value = returnAll };
            SqlParameter resultParam = new SqlParameter { ParameterName = "result", Value = true, Direction = ParameterDirection.Output };
            // Output string parameters need an explicit Size, which caps the returned message at
            // 1000 characters.
            SqlParameter errorMessageParam = new SqlParameter { ParameterName = "errorMessage", Value = string.Empty, Size = 1000, Direction = ParameterDirection.Output };

            // The exec text passes @pageSize before @pageIndex, so that positional order, not the
            // method's argument order, decides which procedure parameter gets each value. ToList
            // reads every row first, because output parameters are only filled once the reader is
            // finished.
            var SMSCodeReaderRespondentLists = context.Database.SqlQuery<SMSCodeReaderRespondentList>("exec dbo.uspSMSCodeReaderRespondents_List @smsCodeReaderId, @answerType, @pageSize, @pageIndex, @query, @returnAll, @result out, @errorMessage out", smsCodeReaderIdParam, answerTypeParam, pageSizeParam, pageIndexParam, queryParam, returnAllParam, resultParam, errorMessageParam).ToList();
            var SMSCodeReaderRespondentList = SMSCodeReaderRespondentLists.FirstOrDefault();
            // The total is taken from the first row's TotalRecordsCount, and an empty page gives
            // 0.
            totalRecordsCount = (SMSCodeReaderRespondentList != null) ? SMSCodeReaderRespondentList.TotalRecordsCount : 0;
            // If the procedure leaves the message NULL, DBNull's ToString yields an empty string.
            errorMessage = errorMessageParam.Value.ToString();

            return SMSCodeReaderRespondentLists;
        }

    }
}
