/*
 * Checks whether a user's mobile number and national code match an entry in the black list, either
 * by username lookup or from values given directly.
 */
using SMSPanel.Domain.Abstract;
using SMSPanel.Domain.Models;
using System.Linq;


namespace SMSPanel.Domain.Concrete
{
    public class EFBlackListedUserRepository : EFRepository<BlackListedUser>, IBlackListedUserRepository
    {
        public EFBlackListedUserRepository(ISmsPanelContext smsPanelContext) : base(smsPanelContext)
        {
        }

        /// <summary>
        /// Finds the user by trimmed username and reads the mobile alias and SSN; an unknown
        /// username returns false without checking the list.
        /// </summary>
        public bool CheckExistUserInBlackListByUserName(string userName)
        {
            var information = context.Users.Where(a => a.aspnet_User.UserName == userName.Trim())
                .Select(a => new BlackListInformation()
                {
                    MobileNumber = a.aspnet_User.MobileAlias,
                    NationalCode = a.SSN,

                }).FirstOrDefault();

            if (information == null) return false;

            return ExistUserInBlackList(information.MobileNumber, information.NationalCode);
        }

        /// <summary>
        /// When either value is null or empty, a row must match both exactly; when both are
        /// present, one matching field is enough. For example, the right code with a different
        /// phone counts only in the second case.
        /// </summary>
        public bool ExistUserInBlackList(string mobile, string nationalCode)
        {
            bool result=true;
            if (string.IsNullOrEmpty(mobile) || string.IsNullOrEmpty(nationalCode))
            {
                result = context.blackListedUsers.Where(c =>
                c.PhoneNumber == mobile && c.NationalCode == nationalCode).Any();
            }

          else{ result= context.blackListedUsers.Any( b =>
            b.NationalCode == nationalCode || b.PhoneNumber == mobile);

            }
            return result;
        }
    }
}
