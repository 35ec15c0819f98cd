/*
 * Entity Framework repository for BedehkaranInformation rows, working through the context it
 * inherits from EFRepository. It returns a page of rows with newest IDs first, fetches one row per
 * user, and tests whether a user has any row that is not yet cleared.
 */
using System.Collections.Generic;
using System.Linq;
using SMSPanel.Domain.Abstract;
using SMSPanel.Domain.Helpers;
using SMSPanel.Domain.Models;

namespace SMSPanel.Domain.Concrete
{
    public class EFBedehkaranInformationRepository : EFRepository<BedehkaranInformation>, IBedehkaranInformationRepository
    {
        public EFBedehkaranInformationRepository(ISmsPanelContext smsPanelContext)
            : base(smsPanelContext)
        {
        }
        public IEnumerable<BedehkaranInformation> GetAll(int pageSize, int pageIndex, out int totalRecord)
        {
            totalRecord = 0;
            totalRecord = context.BedehkaranInformation.Count();
            // Page numbers start at 1: pageIndex 3 with pageSize 10 skips 20 rows and takes rows
            // 21 to 30 in descending ID order. The total is counted over the whole table before
            // paging.
            return context.BedehkaranInformation.OrderByDescending(o => o.ID).Skip((pageIndex - 1) * pageSize).Take(pageSize).ToList();
        }
        public BedehkaranInformation GetByUserId(int userId)
        {
            return context.BedehkaranInformation.Where(r => r.UserId == userId).FirstOrDefault();
        }
        /// <summary>
        /// این متد بررسی می کند آیا کاربر بدهی دارد یا خیر
        /// </summary>
        public bool DoesUserHaveDebt(int userId)
        {
            // Returns true as soon as one row of the user has IsCleared false. A user with only
            // cleared rows, or no rows, gets false.
            return context.BedehkaranInformation.Any(b => b.UserId == userId && !b.IsCleared);
        }
    }
}
