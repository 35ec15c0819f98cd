/*
 * Returns every web service API key that belongs to one user, using Entity Framework.
 */
using System.Collections.Generic;
using System.Linq;
using SMSPanel.Domain.Abstract;
using SMSPanel.Domain.Models;

namespace SMSPanel.Domain.Concrete
{
    public class EFWebServiceAPIKeyRepository : EFRepository<WebServiceAPIKey>, IWebServiceAPIKeyRepository
    {
        public EFWebServiceAPIKeyRepository(ISmsPanelContext smsPanelContext) : base(smsPanelContext)
        {

        }
        public IEnumerable<WebServiceAPIKey> GetAll(int userId)
        {
            // ToList runs the query at once, so the caller gets a loaded list, which is empty when
            // the user has no keys.
            return context.WebServiceAPIKeys.Where(w => w.UserId == userId).ToList();

        }
    }
}
