/*
 * Extends the generic repository for organization posts with navigation from root posts and by
 * parent id. It answers per-user queries on assigned, unassigned and default posts, and covers
 * post removal, deletion and a deletability check that explains itself through an out message.
 */
using System.Collections.Generic;
using System.Web.Mvc;
using SMSPanel.Domain.Models;

namespace SMSPanel.Domain.Abstract
{
    public interface IOrganizationPostRepository : IRepository<OrganizationPost>
    {
        IEnumerable<OrganizationPost> GetOrganizationPostRoot(int userId);
        IEnumerable<OrganizationPost> GetByParentID(int id);
        /// <summary>
        /// Returns markup as an MvcHtmlString, as GetSenderPosts returns SelectListItem values, so
        /// this contract depends on System.Web.Mvc types.
        /// </summary>
        MvcHtmlString GetReceiverPosts(int id);
        bool ExistUserPost(int userId, int postId);
        IEnumerable<SelectListItem> GetSenderPosts(int userId);
        IEnumerable<OrganizationPost> GetUserPosts(int userId);
        IEnumerable<OrganizationPost> GetUnassignedPosts(int userId);
        bool Delete(int id);
        
        void RemoveUserPost(int id);
        bool IsDeletable(int id, out string message);

        /// <summary>
        /// Takes both the post id and the user id to build the full name.
        /// </summary>
        string GetFullPostname(int postId, int userId);
        int GetDefaultPost(int userId);
        bool UserHasMoreThanOnePost(int userId);
        bool UserHasPost(int userId);
    }
}
