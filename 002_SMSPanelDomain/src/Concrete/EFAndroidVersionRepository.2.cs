using SMSPanel.Domain.Abstract;
using SMSPanel.Domain.Models;
using System.Linq;

namespace SMSPanel.Domain.Concrete
{
    public class EFAndroidVersionRepository : EFRepository<AndroidVersion>, IAndroidVersionRepository
    {
        public EFAndroidVersionRepository(ISmsPanelContext smsPanelContext)
            : base(smsPanelContext)
        {
        }

        public AndroidVersion GetLastAndroidVersionNumber()
        {
            // The whole table is loaded and the last row in the order the database returns is
            // taken; null on an empty table.
            return context.AndroidVersions.ToList().LastOrDefault();
        }

        public AndroidVersion GetLastAndroidVersionNumber(string domainName)
        {
            // Same as the overload above, limited to rows with this domain name.
            var versions = context.AndroidVersions.Where(i => i.DomainName == domainName);

            return versions.ToList().LastOrDefault();
        }

        public bool AddNewVersionNumber(AndroidVersion androidVersion)
        {
            context.AndroidVersions.Add(androidVersion);

            // True when at least one row was written.
            return context.SaveChanges() > 0;
        }       
    }
}
