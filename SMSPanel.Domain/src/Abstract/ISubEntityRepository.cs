/*
 * Adds a max-code query per entity id to the generic SubEntity repository.
 */
using SMSPanel.Domain.Models;

namespace SMSPanel.Domain.Abstract
{
    public interface ISubEntityRepository : IRepository<SubEntity>
    {
        int GetMaxCode(int entityId);
    }
}
