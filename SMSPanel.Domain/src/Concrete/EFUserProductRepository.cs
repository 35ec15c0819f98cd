/*
 * Finds the product record owned by one user through the context of the EFRepository base.
 */
#region using

using System.Linq;
using SMSPanel.Domain.Abstract;
using SMSPanel.Domain.Models;

#endregion

namespace SMSPanel.Domain.Concrete
{
    public class EFUserProductRepository : EFRepository<UserProduct>, IUserProductRepository
    {
        public EFUserProductRepository(ISmsPanelContext smsPanelContext) : base(smsPanelContext)
        {
        }

        public UserProduct GetByUserID(int userId)
        {
            // Untracked read; the result is null when the user owns none, and the first match when
            // several exist.
            return context.UserProducts.AsNoTracking().FirstOrDefault(k => k.User_ID_Owner ==userId);
        }
    }
}
