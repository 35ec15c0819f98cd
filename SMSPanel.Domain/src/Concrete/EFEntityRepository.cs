/*
 * Lists entities with their sub-entities eagerly loaded, and works out the next number to hand
 * out: one more than the highest existing ID, or 1 when there are no rows.
 */
using System.Collections.Generic;
using System.Linq;
using System.Data.Entity;
using SMSPanel.Domain.Models;
using SMSPanel.Domain.Abstract;

namespace SMSPanel.Domain.Concrete
{
    public class EFEntityRepository : EFRepository<Entity>, IEntityRepository
    {
        public EFEntityRepository(ISmsPanelContext smsPanelContext)
            : base(smsPanelContext)
        {

        }

        public IEnumerable<Entity> List()
        {
            // The query is returned without being run; it executes when the caller enumerates it,
            // loading SubEntities with each entity.
            return context.Entities.Include(x => x.SubEntities);
        }

        public int GetMaxCode()
        {
            if (!context.Entities.Any())
            {
                return 1;
            }

          return context.Entities.Max(x => x.ID) + 1;
        }
    }
}
