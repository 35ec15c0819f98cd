/*
 * Extends the generic group repository with listings by user and group type, a duplicate-name
 * check that also takes the record's own id, deletion by id, and a maximum-order query per group
 * type.
 */
using System.Collections.Generic;
using SMSPanel.Domain.Enums;
using SMSPanel.Domain.Models;

namespace SMSPanel.Domain.Abstract
{
    public interface IGroupRepository : IRepository<Group>
    {
        IEnumerable<GroupList> List(int userId, GroupType groupType);
        bool CheckDuplicateName(int id, int userId, string name);
        bool Delete(int id);

        int GetMaxOrder(GroupType groupType);

        IEnumerable<GroupList> GetSpecialList(int userId,GroupType groupType);
    }
}
