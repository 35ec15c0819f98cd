/*
 * Adds a per-poll lottery listing and lottery generation that takes a count and an allOptions
 * flag.
 */
using System.Collections.Generic;
using SMSPanel.Domain.Models;

namespace SMSPanel.Domain.Abstract
{
    public interface IPollLotteryRepository : IRepository<PollLottery>
    {
        IEnumerable<PollLottery> List(int pollId);
        bool GenerateLottery(int pollId, int count, bool allOptions);
    }
}
