/*
 * Extends the SMSEvent repository with paged listing, linking phone book groups passed as one
 * string of ids, reading the linked group ids as ints, and a bool Delete.
 */
using SMSPanel.Domain.Models;
using System.Collections.Generic;

namespace SMSPanel.Domain.Abstract
{
    public interface ISMSEventRepository : IRepository<SMSEvent>
    {
        IEnumerable<SMSEventList> List(int userId, int pageNumber, int pageSize, string query, out int totalRecordsCount);

        bool AddOrUpdatePhoneBookGroups(int smsEventId, string phoneBookGroupIds);

        /// <summary>
        /// Same parameter list as the inherited int Delete(int). A Delete(5) call through
        /// ISMSEventRepository resolves to this bool version, while the same call through
        /// IRepository&lt;SMSEvent&gt; reaches the int one.
        /// </summary>
        bool Delete(int id);

        IEnumerable<int> GetContactGroups(int id);
    }
}
