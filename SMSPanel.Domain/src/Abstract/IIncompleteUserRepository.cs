/*
 * Adds deletion by user id plus identity Guid or by Guid alone, and a lookup by user name that
 * returns a User model rather than an IncompleteUser.
 */
using System;

namespace SMSPanel.Domain.Abstract
{
    public interface IIncompleteUserRepository : IRepository<Models.IncompleteUser>
    {
        bool Delete(int userId, Guid aspnetUserId);
        bool Delete(Guid aspnetUserId);
        Models.User GetByUserName(string userName);
    }
}
