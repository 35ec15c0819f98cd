/*
 * Extends the generic repository for permissions with listings by user and by product, bulk save
 * and update, and per-user resets with an overload that also takes a parent id.
 */
using System.Collections.Generic;
using SMSPanel.Domain.Models;

namespace SMSPanel.Domain.Abstract
{
    public interface IPermissionRepository : IRepository<Models.Permission>
    {
        IEnumerable<Models.Permission> List(int userId);
        IEnumerable<Permission> ProductPermissionList(int productId);
        IList<Permission> GetUserPermissions(int userId);
        void SavePermissions(IEnumerable<Permission> permission);
        void ResetUserPermissions(int userId);
        void ResetUserPermissions(int userId, int parentId);

        void UpdatePermissions(IEnumerable<Permission> permissions);

        /// <summary>
        /// Both sync methods take the creating user id and IP, and return a flag.
        /// </summary>
        bool DoSyncProductPermissions(int productId,int userIdCreator,string creatorIP);
        bool DoSyncUserPermissions(int userId,int userIdCreator,string creatorIP);

    }
}
