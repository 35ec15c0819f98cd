/*
 * Ticket repository that adds nothing beyond the members inherited from EFRepository<Ticket>.
 */
using SMSPanel.Domain.Abstract;
using SMSPanel.Domain.Models;

namespace SMSPanel.Domain.Concrete
{
    public class EFTicketRepository : EFRepository<Ticket>, ITicketRepository
    {
        public EFTicketRepository(ISmsPanelContext smsPanelContext)
            : base(smsPanelContext)
        {
        }
    }
}
