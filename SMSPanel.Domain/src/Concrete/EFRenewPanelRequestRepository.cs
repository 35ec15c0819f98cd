/*
 * Looks up panel renewal requests by the payment they belong to, or by the user who created them,
 * using LINQ on RenewPanelRequests.
 */
using SMSPanel.Domain.Abstract;
using SMSPanel.Domain.Models;
using System.Linq;

namespace SMSPanel.Domain.Concrete
{
    public class EFRenewPanelRequestRepository : EFRepository<RenewPanelRequest>, IRenewPanelRequestRepository
    {
        public EFRenewPanelRequestRepository(ISmsPanelContext smsPanelContext)
            : base(smsPanelContext)
        {
        }

        public int GetIdByPaymentId(int paymentId)
        {
            // Projects only the ID and returns 0 when no request has this payment.
            return context.RenewPanelRequests.Where(x => x.Payments_ID == paymentId).Select(x => x.ID).FirstOrDefault();
        }

        public RenewPanelRequest GetByPaymentId(int paymentId)
        {
            return context.RenewPanelRequests.FirstOrDefault(x => x.Payments_ID == paymentId);
        }

        public RenewPanelRequest GetLastUserRequest(int userId)
        {
            // The newest request is the one with the highest ID; the result is null if the user
            // has none.
            return context.RenewPanelRequests.OrderByDescending(x => x.ID).FirstOrDefault(x => x.Users_ID_Creator == userId);
        }
    }
}
