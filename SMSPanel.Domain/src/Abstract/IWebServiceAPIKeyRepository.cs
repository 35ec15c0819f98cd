/*
 * Adds to IRepository<WebServiceAPIKey> a lookup of all API keys belonging to one user.
 */
using System.Collections.Generic;
using SMSPanel.Domain.Models;

namespace SMSPanel.Domain.Abstract
{
    public interface IWebServiceAPIKeyRepository : IRepository<WebServiceAPIKey>
    {
        IEnumerable<WebServiceAPIKey> GetAll(int userId);
    }
}
