/*
 * Declares AndroidVersion access: fetching the latest version, either overall or for one domain
 * name, and adding a new version.
 */
using SMSPanel.Domain.Models;

namespace SMSPanel.Domain.Abstract
{
    public interface IAndroidVersionRepository : IRepository<AndroidVersion>
    {
        AndroidVersion GetLastAndroidVersionNumber();

        AndroidVersion GetLastAndroidVersionNumber(string domainName);

        bool AddNewVersionNumber(AndroidVersion androidVersion);
    }
}
