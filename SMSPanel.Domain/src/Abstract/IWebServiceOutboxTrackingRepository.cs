/*
 * Adds a paged per-user listing of outbox tracking rows, returning the overall row count through
 * totalCount.
 */
using System.Collections.Generic;
using SMSPanel.Domain.Models;

namespace SMSPanel.Domain.Abstract
{
    public interface IWebServiceOutboxTrackingRepository : IRepository<WebServiceOutbox_Tracking>
    {
        IEnumerable<WebServiceOutbox_Tracking> GetAll(int userId, int pageIndex, int pageSize, out int totalCount);
    }
}
