/*
 * Contract that adds blacklist checks by mobile number and national code, or by user name.
 */
using SMSPanel.Domain.Models;

namespace SMSPanel.Domain.Abstract
{
    public interface IBlackListedUserRepository : IRepository<BlackListedUser>
    {
        bool ExistUserInBlackList(string mobile, string nationalCode);

        bool CheckExistUserInBlackListByUserName(string userName);
    }
}
