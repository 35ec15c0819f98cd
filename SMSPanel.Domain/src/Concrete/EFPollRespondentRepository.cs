/*
 * Fetches a page of poll respondents from `dbo.uspPollRespondents_List`. The total row count is
 * read from the first result row, and an error message comes back through an output parameter.
 * Rows are materialized before the outputs are read, because output parameter values arrive only
 * after the result set.
 */
namespace SMSPanel.Domain.Concrete
{
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;
    using System.Linq;
    using Abstract;
    using Models;

    public class EFPollRespondentRepository : EFRepository<PollRespondent>, IPollRespondentRepository
    {
        public EFPollRespondentRepository(ISmsPanelContext smsPanelContext)
            : base(smsPanelContext)
        {

        }

        public IEnumerable<PollRespondentList> List(int pollId, int answerType, int pageIndex, int pageSize, string query, bool returnAll, out int totalRecordsCount, out string errorMessage)
        {
            var paramPollId = new SqlParameter
            {
                ParameterName = "pollId",
                Value = pollId
            };
            var paramAnswerType = new SqlParameter
            {
                ParameterName = "answerType",
                Value = answerType
            };
            var paramPageSize = new SqlParameter
            {
                ParameterName = "pageSize",
                Value = pageSize
            };
            var paramPageIndex = new SqlParameter
            {
                ParameterName = "pageIndex",
                Value = pageIndex
            };
            // A null query is sent as an empty string.
            var paramQuery = new SqlParameter
            {
                ParameterName = "query",
                Value = query ?? string.Empty
            };
            var paramReturnAll = new SqlParameter
            {
                ParameterName = "returnAll",
                Value = returnAll
            };
            var paramResult = new SqlParameter
            {
                ParameterName = "result",
                Value = true,
                Direction = ParameterDirection.Output
            };
            // Output text beyond 1000 characters does not fit this parameter.
            var paramErrorMessage = new SqlParameter
            {
                ParameterName = "errorMessage",
                Value = string.Empty,
                Size = 1000,
                Direction = ParameterDirection.Output
            };

            var list = context
                .Database
                .SqlQuery<PollRespondentList>("exec dbo.uspPollRespondents_List @pollId, @answerType, @pageSize, @pageIndex, @query, @returnAll, @result out, @errorMessage out", paramPollId, paramAnswerType, paramPageSize, paramPageIndex, paramQuery, paramReturnAll, paramResult, paramErrorMessage).ToList();
            // Each row carries the total count, so the first row supplies it. An empty page gives
            // 0.
            var first = list.FirstOrDefault();
            totalRecordsCount = first != null ? first.TotalRecordsCount : 0;
            // If the procedure leaves the message NULL, DBNull.Value.ToString() yields "", so
            // `errorMessage` is never null.
            errorMessage = paramErrorMessage.Value.ToString();
            return list;
        }
    }
}
