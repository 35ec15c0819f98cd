/*
 * Adds three lookups for RenewPanelRequest: by payment id, returning either the id or the entity,
 * and a last request per user.
 */
using SMSPanel.Domain.Models;
using System.Linq.Expressions;

namespace SMSPanel.Domain.Abstract
{
    public interface IRenewPanelRequestRepository : IRepository<RenewPanelRequest>
    {
        int GetIdByPaymentId(int paymentId);

        RenewPanelRequest GetByPaymentId(int paymentId);

        RenewPanelRequest GetLastUserRequest(int userId);
    }
}
