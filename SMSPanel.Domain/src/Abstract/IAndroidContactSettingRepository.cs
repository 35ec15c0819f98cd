/*
 * Declares ContactSetting lookups by domain id or by domain name, and a check whether a domain id
 * exists.
 */
using SMSPanel.Domain.Models;

namespace SMSPanel.Domain.Abstract
{
    public interface IAndroidContactSettingRepository : IRepository<ContactSetting>
    {
        ContactSetting GetByDomainId(int domainId);

        ContactSetting GetByDomainName(string domainName);

        bool ExistDomain(int domainId);
    }
}
