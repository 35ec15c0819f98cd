/*
 * Removes and looks up pending-registration records that link an application user to an ASP.NET
 * membership account, using the inherited Delete and the shared context.
 */
using SMSPanel.Domain.Abstract;
using SMSPanel.Domain.Models;
using System;
using System.Linq;
using System.Web.Security;

namespace SMSPanel.Domain.Concrete
{
    public class EFIncompleteUserRepository : EFRepository<IncompleteUser>, IIncompleteUserRepository
    {
        public EFIncompleteUserRepository(ISmsPanelContext smsPanelContext) : base(smsPanelContext)
        {

        }

        /// <summary>
        /// A true result needs the base Delete to report at least one removed row; SingleOrDefault
        /// throws if more than one record matches both ids.
        /// </summary>
        public bool Delete(int userId, Guid aspnetUserId)
        {
            var incompleteUser = context.IncompleteUsers.SingleOrDefault(x => x.Users_ID == userId && x.aspnet_Users_ID == aspnetUserId);
            return Delete(incompleteUser) > 0;
        }
        /// <summary>
        /// The membership account is deleted only after the pending record's removal removed at
        /// least one row.
        /// </summary>
        public bool Delete(Guid aspnetUserId)
        {
            var incompleteUser = context.IncompleteUsers.SingleOrDefault(x => x.aspnet_Users_ID == aspnetUserId);
            var result = Delete(incompleteUser) > 0;
            if (result)
            {
                var user = Membership.GetUser(aspnetUserId);


                result = Membership.DeleteUser(user.UserName);
            }
            return result;
        }

        /// <summary>
        /// Returns the Owner of the first record whose membership user name matches, or null when
        /// none does.
        /// </summary>
        public User GetByUserName(string userName)
        {
            var incompleteUser = context.IncompleteUsers.FirstOrDefault(x => x.AspnetUser.UserName == userName);
            return incompleteUser?.Owner;
        }
    }
}
