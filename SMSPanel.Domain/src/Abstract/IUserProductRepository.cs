/*
 * Declares fetching a user's UserProduct by user id.
 */
using SMSPanel.Domain.Models;

namespace SMSPanel.Domain.Abstract
{
    public interface IUserProductRepository : IRepository<UserProduct>
    {
        UserProduct GetByUserID(int userId);
    }
}
