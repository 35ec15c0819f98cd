/*
 * Queries which slave users an owner user has been given through the cartable access table, either
 * by owner or by owner–slave pair.
 */
using SMSPanel.Domain.Abstract;
using SMSPanel.Domain.Models;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;

namespace SMSPanel.Domain.Concrete
{
    public class EFUserAccessCartableRepository : EFRepository<UserAccessCartable>, IUserAccessCartableRepository
    {
        public EFUserAccessCartableRepository(ISmsPanelContext smsPanelContext) : base(smsPanelContext)
        {
        }

        /// <summary>
        /// List and GetAssignedUsers run the same query, and the result is a deferred query that
        /// runs against the context each time it is enumerated.
        /// </summary>
        public IEnumerable<UserAccessCartable> List(int userId)
        {
            return context.UserAccessCartables.Where(x => x.Users_ID_Owner == userId);
        }

        public bool Exist(int ownerUserId, int slaveuserId)
        {
            return context.UserAccessCartables.Any(x => x.Users_ID_Owner == ownerUserId && x.Users_ID_Slave == slaveuserId);
        }

        public IEnumerable<UserAccessCartable> GetAssignedUsers(int userId)
        {
            return context.UserAccessCartables.Where(x => x.Users_ID_Owner == userId);
        }
    }
}
