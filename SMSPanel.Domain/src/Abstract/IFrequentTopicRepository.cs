/*
 * Extends the generic repository for frequent topics with a filtered listing, a per-user topic
 * dictionary and removal of several records passed as one ids string.
 */
using SMSPanel.Domain.Enums;
using System.Collections.Generic;

namespace SMSPanel.Domain.Abstract
{
    public interface IFrequentTopicRepository : IRepository<Models.FrequentTopic>
    {
        IEnumerable<Models.FrequentTopic> List(int userId, string query);
        /// <summary>
        /// When callers omit allowReturnPublicType, it defaults to true.
        /// </summary>
        Dictionary<string, string> GetUserFrequentTopics(int userId,
            FrequentTopicUsedForType frequentTopicUsedForType, bool allowReturnPublicType = true);
        int Remove(string ids);
    }
}
