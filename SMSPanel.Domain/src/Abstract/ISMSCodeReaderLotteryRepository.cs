/*
 * Extends the SMSCodeReaderLottery repository with listing per code reader, either paged with a
 * query or complete, and a GenerateLottery call that takes a count and returns a bool.
 */
using SMSPanel.Domain.Models;
using System.Collections.Generic;

namespace SMSPanel.Domain.Abstract
{
    public interface ISMSCodeReaderLotteryRepository : IRepository<SMSCodeReaderLottery>
    {
        IEnumerable<SMSCodeReaderLottery> List(int smsCodeReaderId, int pageNumber, int pageSize, string query);

        /// <summary>
        /// Same signature as the inherited List(int userId), so it hides that member. A single
        /// public List(int) in an implementing class satisfies both.
        /// </summary>
        IEnumerable<SMSCodeReaderLottery> List(int smsCodeReaderId);

        bool GenerateLottery(int smsCodeReaderId, int count);
    }
}
