/*
 * Links an owner user to slave users for cartable access, with listing, an existence check and
 * assigned-user lookup.
 */
using System.Collections.Generic;
using SMSPanel.Domain.Models;

namespace SMSPanel.Domain.Abstract
{
    public interface IUserAccessCartableRepository : IRepository<UserAccessCartable>
    {
        IEnumerable<UserAccessCartable> List(int userId);
        /// <summary>
        /// The existence check takes the owner id first, then the slave id.
        /// </summary>
        bool Exist(int ownerUserId, int slaveuserId);
        IEnumerable<UserAccessCartable> GetAssignedUsers(int userId);
    }
}
