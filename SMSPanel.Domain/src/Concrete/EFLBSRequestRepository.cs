/*
 * Searches a user's LBS requests by text across four columns, either as a full list or as one page
 * plus a total count. The same filter is built in both methods. The query is cleaned with
 * Helper.RemoveInvalidChar and lowercased. Results are newest first.
 */
namespace SMSPanel.Domain.Concrete
{
    using Abstract;
    using Helpers;
    using Models;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    public class EFLBSRequestRepository : EFRepository<LBSRequest>, ILBSRequestRepository
    {
        public EFLBSRequestRepository(ISmsPanelContext smsPanelContext)
            : base(smsPanelContext)
        {
        }

        public IEnumerable<LBSRequest> List(int userId, string query)
        {
            try
            {
                // A null or empty query becomes "". Because Contains("") matches every row, the
                // user then gets all of their requests.
                query = !string.IsNullOrEmpty(query) ? Helper.RemoveInvalidChar(query) : "";
                // Lowercasing both the query and the columns makes the match case-insensitive.
                query = query.ToLower();
                return context.LBSRequests.AsNoTracking().Where(x => x.Users_ID_Creator == userId && (x.MessageContent.ToLower().Contains(query) || x.Desc.ToLower().Contains(query) || x.LocationName.ToLower().Contains(query) || x.TestNumber.ToLower().Contains(query))).OrderByDescending(x => x.ID).ToList();
            }
            catch (Exception ex)
            {
                // The exception is written to the console and then rethrown with its original
                // stack.
                Console.WriteLine(ex);
                throw;
            }
        }

        public IEnumerable<LBSRequest> List(int userId, string query, int pageNumber, int pageSize, out int totalRecordsCount)
        {
            try
            {
                query = !string.IsNullOrEmpty(query) ? Helper.RemoveInvalidChar(query) : "";
                query = query.ToLower();
                var items = context.LBSRequests.AsNoTracking().Where(x => x.Users_ID_Creator == userId && (x.MessageContent.ToLower().Contains(query) || x.Desc.ToLower().Contains(query) || x.LocationName.ToLower().Contains(query) || x.TestNumber.ToLower().Contains(query))).OrderByDescending(x => x.ID);
                // The count runs as its own query before the page is fetched, so it covers every
                // match and not just one page.
                totalRecordsCount = items.Count();
                // pageNumber is 1-based. For example, page 3 with a page size of 20 skips 40 rows
                // and returns rows 41 to 60. EF needs the preceding OrderByDescending to use Skip.
                return items.Skip((pageNumber - 1) * pageSize).Take(pageSize).ToList();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                throw;
            }
        }
    }
}
