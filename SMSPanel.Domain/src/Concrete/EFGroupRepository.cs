/*
 * Reads and maintains Group entities through the context inherited from EFRepository. Listing,
 * special listing and deletion go to stored procedures with named SqlParameters, while the
 * duplicate-name check and the next order value are LINQ queries over context.Groups. Delete
 * reports the procedure's outcome through an output parameter.
 */
using SMSPanel.Domain.Abstract;
using SMSPanel.Domain.Enums;
using SMSPanel.Domain.Models;
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.SqlClient;
using System.Linq;

namespace SMSPanel.Domain.Concrete
{
    public class EFGroupRepository : EFRepository<Group>, IGroupRepository
    {
        public EFGroupRepository(ISmsPanelContext smsPanelContext) : base(smsPanelContext)
        {
        }

        /// <summary>
        /// Runs uspGroups_List for the user and type and materializes the rows into GroupList
        /// before returning.
        /// </summary>
        public IEnumerable<GroupList> List(int userId, GroupType groupType)
        {
            var userIdParameter = new SqlParameter { ParameterName = "userId", Value = userId };
            var groupTypeParameter = new SqlParameter { ParameterName = "groupType", Value = groupType };
            return context.Database
                .SqlQuery<GroupList>(@"dbo.uspGroups_List @userId, @groupType", userIdParameter, groupTypeParameter).ToList();
        }

        /// <summary>
        /// Excluding the group's own ID lets an existing group keep its name when saved; only
        /// groups created by this user are compared.
        /// </summary>
        public bool CheckDuplicateName(int id, int userId, string name)
        {
            return context.Groups.Any(x => x.ID != id && x.Name == name && x.Users_ID_Creator == userId);
        }

        public bool Delete(int id)
        {
            var param1 = new SqlParameter { Value = id, ParameterName = "groupId" };
            var param2 = new SqlParameter { ParameterName = "result", Value = false, Direction = System.Data.ParameterDirection.Output };

            context.Database.ExecuteSqlCommand(TransactionalBehavior.EnsureTransaction, "dbo.uspGroups_Delete @groupId, @result out", param1, param2);

            return (bool)param2.Value;
        }
        /// <summary>
        /// Takes the highest Order across all groups of the type, not one user's. With no groups it
        /// returns 1; a maximum of 4 gives 5.
        /// </summary>
        public int GetMaxOrder(GroupType groupType)
        {
            var query = context.Groups.Where(x => x.Type == groupType).Max(x => x.Order);

            if (!query.HasValue)
                return 1;

            return query.Value + 1;
        }

        /// <summary>
        /// Works like List but calls uspGroups_GetSpecialList.
        /// </summary>
        public IEnumerable<GroupList> GetSpecialList(int userId, GroupType groupType)
        {
            var userIdParameter = new SqlParameter { ParameterName = "userId", Value = userId };
            var groupTypeParameter = new SqlParameter { ParameterName = "groupType", Value = groupType };
            return context.Database
                .SqlQuery<GroupList>(@"dbo.uspGroups_GetSpecialList @userId, @groupType", userIdParameter, groupTypeParameter).ToList();
        }
    }

}
