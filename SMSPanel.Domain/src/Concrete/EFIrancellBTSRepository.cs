/*
 * Returns one user's Irancell BTS records whose content, description, region name or test number
 * contain a text query. It runs the search through the shared EFRepository context.
 */
using SMSPanel.Domain.Abstract;
using SMSPanel.Domain.Helpers;
using SMSPanel.Domain.Models;
using System.Collections.Generic;
using System.Linq;

namespace SMSPanel.Domain.Concrete
{
    public class EFIrancellBTSRepository : EFRepository<IrancellBTS>, IIrancellBTSRepository
    {
        public EFIrancellBTSRepository(ISmsPanelContext smsPanelContext) : base(smsPanelContext)
        {
        }

        public IEnumerable<IrancellBTS> List(int userId, string query)
        {
            // A null or empty query becomes "", so ToLower never runs on null. Any other query
            // first passes through Helper.RemoveInvalidChar.
            query = !string.IsNullOrEmpty(query) ? Helper.RemoveInvalidChar(query) : "";
            query = query.ToLower();

            // Lowercasing both sides makes the match case-insensitive. Rows come back untracked,
            // newest ID first, already read into a list.
            return context.IrancellBtss.AsNoTracking().Where(x => x.Users_ID_Creator == userId &&
                                                                  (x.Content.ToLower().Contains(query) ||
                                                                   x.Desc.ToLower().Contains(query) ||
                                                                   x.RegionName.ToLower().Contains(query) ||
                                                                   x.TestNumber.ToLower().Contains(query))).OrderByDescending(x => x.ID).ToList();
        }
    }
}
