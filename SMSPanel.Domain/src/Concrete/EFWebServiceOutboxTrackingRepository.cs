/*
 * Pages one owner's WebServiceOutbox_Tracking rows, reporting the owner's total through an out
 * parameter.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using SMSPanel.Domain.Abstract;
using SMSPanel.Domain.Models;

namespace SMSPanel.Domain.Concrete
{
    public class EFWebServiceOutboxTrackingRepository : EFRepository<WebServiceOutbox_Tracking>,
        IWebServiceOutboxTrackingRepository
    {
        public EFWebServiceOutboxTrackingRepository(ISmsPanelContext smsPanelContext) : base(smsPanelContext)
        {

        }
        public IEnumerable<WebServiceOutbox_Tracking> GetAll(int userId, int pageIndex, int pageSize, out int totalCount)
        {
            // The total is a separate query from the page.
            totalCount = context.WebServiceOutbox_Tracking.Count(w => w.Users_Id_Owner == userId);
            // Pages are 1-based: pageIndex 2 with pageSize 25 skips 25 rows.
            var skip = (pageIndex - 1) * pageSize;
            // AsNoTracking leaves the rows untracked. The query is deferred and runs in ascending
            // Id order when the caller enumerates it.
            return
                context.WebServiceOutbox_Tracking.AsNoTracking()
                .Where(x => x.Users_Id_Owner == userId)
                .OrderBy(x => x.Id).Skip(skip).Take(pageSize);
        }
    }
}
