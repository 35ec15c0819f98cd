/*
 * Reads poll lottery entries and asks a stored procedure to draw new ones. List returns an
 * untracked query that runs when enumerated. GenerateLottery passes the poll ID, the option flag
 * and the count to `dbo.uspPollRespondents_GenerateLottery` and returns its output flag.
 */
namespace SMSPanel.Domain.Concrete
{
    using System.Collections.Generic;
    using System.Data;
    using System.Data.Entity;
    using System.Data.SqlClient;
    using System.Linq;
    using Abstract;
    using Models;

    public class EFPollLotteryRepository : EFRepository<PollLottery>, IPollLotteryRepository
    {
        public EFPollLotteryRepository(ISmsPanelContext smsPanelContext)
            : base(smsPanelContext)
        {
        }

        public IEnumerable<PollLottery> List(int pollId)
        {
            // Filters through each entry's PollRespondent navigation to the given poll, in
            // ascending ID order. The query is deferred, so the context must outlive its
            // enumeration.
            return context.PollLotteries.AsNoTracking().Where(x => x.PollRespondent.Polls_ID == pollId).OrderBy(x => x.ID);
        }

        public bool GenerateLottery(int pollId, int count, bool allOptions)
        {
            var paramCount = new SqlParameter
            {
                ParameterName = "count",
                Value = count
            };
            var paramPollId = new SqlParameter
            {
                ParameterName = "pollId",
                Value = pollId
            };
            var paramAllOptions = new SqlParameter
            {
                ParameterName = "allOptions",
                Value = allOptions
            };
            var paramResult = new SqlParameter
            {
                ParameterName = "result",
                Value = false,
                Direction = ParameterDirection.Output
            };
            // Arguments bind by name, so their order here need not follow the order in the command
            // text.
            context.Database
                .ExecuteSqlCommand(TransactionalBehavior.EnsureTransaction, "dbo.uspPollRespondents_GenerateLottery @pollId, @allOptions, @count, @result out",
                    paramPollId, paramAllOptions, paramCount, paramResult);
            return (bool)paramResult.Value;
        }
    }
}
