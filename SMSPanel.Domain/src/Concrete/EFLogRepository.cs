/*
 * Gives Log entities the generic EFRepository operations with no extra queries.
 */
using System.Data.SqlClient;
using System.Data.Entity;
using SMSPanel.Domain.Abstract;
using SMSPanel.Domain.Models;

namespace SMSPanel.Domain.Concrete
{
    public class EFLogRepository : EFRepository<Log>, ILogRepository
    {
        public EFLogRepository(ISmsPanelContext smsPanelContext)
            : base(smsPanelContext)
        {
        }
    }
}
