using System.Linq;
using SMSPanel.Domain.Abstract;
using SMSPanel.Domain.Helpers;
using SMSPanel.Domain.Models;

namespace SMSPanel.Domain.Concrete
{
    public class EFUserProductRepository : EFRepository<UserProduct>, IUserProductRepository
    {
        public EFUserProductRepository(ISmsPanelContext smsPanelContext)
            : base(smsPanelContext)
        {
        }

        public UserProduct GetByUserID(int userId)
        {
            // First product row for the user, or null when the user has none.
            return context.UserProducts.FirstOrDefault(i => i.User_Id == userId);
        }
    }
}
