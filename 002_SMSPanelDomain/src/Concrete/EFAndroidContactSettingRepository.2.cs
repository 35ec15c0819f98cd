using SMSPanel.Domain.Abstract;
using SMSPanel.Domain.Models;
using System.Linq;

namespace SMSPanel.Domain.Concrete
{
    /// <summary>
    /// Contact settings looked up by domain id or name; each lookup returns the first match or
    /// null.
    /// </summary>
    public class EFAndroidContactSettingRepository : EFRepository<ContactSetting>, IAndroidContactSettingRepository
    {
        public EFAndroidContactSettingRepository(ISmsPanelContext smsPanelContext)
            : base(smsPanelContext)
        {
        }

        public ContactSetting GetByDomainId(int domainId)
        {
            return context.ContactSettings.FirstOrDefault(i => i.DomainId == domainId);
        }

        public ContactSetting GetByDomainName(string domainName)
        {
            return context.ContactSettings.FirstOrDefault(i => i.DomainName == domainName);
        }

        /// <summary>
        /// True when at least one setting exists for the domain id.
        /// </summary>
        public bool ExistDomain(int domainId)
        {
            return context.ContactSettings.Any(i => i.DomainId == domainId);
        }
    }
}
