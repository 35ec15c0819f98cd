using SMSPanel.Domain.Models;

namespace SMSPanel.Domain.Abstract
{
    /// <summary>
    /// Repository for support tickets; the generic IRepository members are all it needs.
    /// </summary>
    public interface ITicketRepository : IRepository<Ticket>
    {
    }
}
