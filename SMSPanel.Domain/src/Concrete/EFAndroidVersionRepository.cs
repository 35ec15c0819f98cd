/*
 * Reads and adds Android version rows through the context inherited from EFRepository. Both reads
 * sort by descending ID and take the first match, so they return the newest matching row, or null
 * when none matches. The add saves at once and reports the outcome as a bool.
 */
namespace SMSPanel.Domain.Concrete
{
    using Abstract;
    using Models;
    using System;
    using System.Linq;
    using System.Runtime.Caching;
    using System.Transactions;

    public class EFAndroidVersionRepository : EFRepository<AndroidVersion>, IAndroidVersionRepository
    {
        public EFAndroidVersionRepository(ISmsPanelContext smsPanelContext)
            : base(smsPanelContext)
        {
        }

        public AndroidVersion GetLastAndroidVersionNumber()
        {
            return context.AndroidVersions.OrderByDescending(v => v.ID).FirstOrDefault(x=>x.DomainId == 3008);
        }

        public AndroidVersion GetLastAndroidVersionNumber(string domainName)
        {
            return context.AndroidVersions.Include("DomainOwnor").OrderByDescending(v => v.ID).FirstOrDefault(x => x.DomainOwnor.DomainName == domainName);
        }

        public bool AddNewVersionNumber(AndroidVersion androidVersion)
        {
            var isSuccessful = true;

            try
            {
                context.AndroidVersions.Add(androidVersion);
                // SaveChanges returns the number of rows written, so true means at least one
                // insert reached the database.
                isSuccessful = context.SaveChanges() > 0;
            }
            catch (Exception e)
            {
                return false;
            }


            return isSuccessful;
        }
    }
}
