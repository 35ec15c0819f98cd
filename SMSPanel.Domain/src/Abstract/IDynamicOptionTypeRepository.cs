/*
 * Adds to the generic repository an option-type listing filtered by user id and query text.
 */
using System.Collections.Generic;

namespace SMSPanel.Domain.Abstract
{
    public interface IDynamicOptionTypeRepository : IRepository<Models.DynamicOptionType>
    {
        IEnumerable<Models.DynamicOptionType> List(int userId, string query);
    }
}
