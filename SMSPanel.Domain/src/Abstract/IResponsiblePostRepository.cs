/*
 * Extends the ResponsiblePost repository with a list projection and an existence check that takes
 * a whole entity.
 */
using SMSPanel.Domain.Models;
using System.Collections.Generic;

namespace SMSPanel.Domain.Abstract
{
    public interface IResponsiblePostRepository : IRepository<ResponsiblePost>
    {
        /// <summary>
        /// Hides the inherited List(int), which returns ResponsiblePost entities. Because the two
        /// differ only in return type, an implementing class must implement one of them explicitly.
        /// </summary>
        IEnumerable<ResponsiblePostList> List(int userId);

        bool ExistResponsiblePost(ResponsiblePost responsiblePost);
    }
}
