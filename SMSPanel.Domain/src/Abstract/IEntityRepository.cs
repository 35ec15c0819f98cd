/*
 * Adds an unfiltered entity listing and a maximum-code query to the generic repository.
 */
using System.Collections.Generic;

namespace SMSPanel.Domain.Abstract
{
    public interface IEntityRepository : IRepository<Models.Entity>
    {
        IEnumerable<Models.Entity> List();
        int GetMaxCode();
    }
}
