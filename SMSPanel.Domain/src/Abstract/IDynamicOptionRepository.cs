/*
 * Extends the generic repository for dynamic options with key-value lists filtered by option type
 * or by parent id, and a title lookup by id.
 */
using System.Collections.Generic;
using SMSPanel.Domain.Enums;
using SMSPanel.Domain.Models;

namespace SMSPanel.Domain.Abstract
{
    public interface IDynamicOptionRepository : IRepository<DynamicOption>
    {
        IEnumerable<DynamicOptionKeyValue> GetListByType(DynamicOptionTypeItem type);
        IEnumerable<DynamicOptionKeyValue> GetListByParentId(int parentId);
        string GetItemTitleById(int dynamicOptionId);
    }
}
