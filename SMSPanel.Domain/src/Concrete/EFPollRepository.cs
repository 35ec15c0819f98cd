/*
 * Lists a user's polls one page at a time through `dbo.uspPoll_List`, returning the total row
 * count through an out parameter. It also checks two rules for a user's polls: no repeated titles,
 * and no two polls sharing an SMS line with the same active flag.
 */
namespace SMSPanel.Domain.Concrete
{
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;
    using System.Linq;
    using Abstract;
    using Domain.Helpers;
    using Models;

    public class EFPollRepository : EFRepository<Poll>, IPollRepository
    {
        public EFPollRepository(ISmsPanelContext smsPanelContext)
            : base(smsPanelContext)
        {
        }

        public IEnumerable<PollList> List(int userId, int pageNumber, int pageSize, string query, out int totalRecordsCount)
        {
            // A null or empty query becomes "", otherwise it is passed through
            // Helper.RemoveInvalidChar. Either way the SqlParameter gets a non-null string, which
            // the next line lowercases.
            query = !string.IsNullOrEmpty(query) ? Helper.RemoveInvalidChar(query) : "";
            query = query.ToLower();
            var paramU = new SqlParameter
            {
                ParameterName = "userId",
                Value = userId
            };
            var paramP = new SqlParameter
            {
                ParameterName = "pageNumber",
                Value = pageNumber
            };
            var paramS = new SqlParameter
            {
                ParameterName = "pageSize",
                Value = pageSize
            };
            var paramQ = new SqlParameter
            {
                ParameterName = "query",
                Value = query
            };
            var paramC = new SqlParameter
            {
                ParameterName = "totalRecordsCount",
                Value = 0,
                Direction = ParameterDirection.Output
            };
            // ToList must come first, because SqlClient fills output parameters only after the
            // result rows have been read. Reading paramC earlier would not give the procedure's
            // count.
            var result = context.Database.SqlQuery<PollList>("dbo.uspPoll_List @userId, @pageNumber, @pageSize, @query, @totalRecordsCount out", paramU, paramP, paramS, paramQ, paramC).ToList();
            totalRecordsCount = (int)paramC.Value;
            return result;
        }

        public bool CheckDuplicateTitle(int id, int userId, string title)
        {
            // Compares trimmed, lowercased titles among the user's own polls while skipping the
            // poll being checked. For example, "Vote " matches "vote".
            return context.Polls.Any(x => x.ID != id && x.Users_ID_Creator == userId && x.Title.Trim().ToLower() == title.Trim().ToLower());
        }

        public bool CheckDuplicateSMSLine(int id, int userId, int smsLinesId, bool isActive)
        {
            // True when another poll by the same user uses this SMS line and its IsActive equals
            // `isActive`.
            return context.Polls.Any(x => x.ID != id && x.Users_ID_Creator == userId && x.SMSLines_ID == smsLinesId && x.IsActive == isActive);
        }
    }
}
