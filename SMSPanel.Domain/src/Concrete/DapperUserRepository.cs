/*
 * Declares a repository implementing IDapperUserRepository with one static method that takes a
 * user name and is typed to return UserPoco.
 */
namespace SMSPanel.Domain.Concrete
{
    using Abstract;
    using Models;
    using System;

    public class DapperUserRepository : IDapperUserRepository
    {
        public static UserPoco GetUserByAspnetUserName(string userName)
        {
            throw new SystemException("");
        }
    }
}
