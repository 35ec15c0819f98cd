/*
 * Data access for sub-entities on the shared context: List filters the inherited set by parent
 * entity, and GetMaxCode proposes the next code from IDs.
 */
using System.Collections.Generic;
using System.Linq;
using SMSPanel.Domain.Abstract;
using SMSPanel.Domain.Models;

namespace SMSPanel.Domain.Concrete
{
    public class EFSubEntityRepository : EFRepository<SubEntity>,ISubEntityRepository
    {
        public EFSubEntityRepository(ISmsPanelContext smsPanelContext)
            : base(smsPanelContext)
        {
        }

        public override IEnumerable<SubEntity> List(int entityId)
        {
            return dbSet.Where(x => x.Entities_ID == entityId);
        }

        /// <summary>
        /// Returns the highest sub-entity ID plus one, e.g. IDs 4 and 9 give 10; an empty table
        /// gives 1.
        /// </summary>
        public int GetMaxCode(int entityId)
        {
            if (!context.SubEntities.Any())
                return 1;

            return context.SubEntities.Max(x => x.ID) + 1;
        }
    }
}
