namespace SMSPanel.Domain.Concrete
{
    using Abstract;
    using Models;
    using System.Data.SqlClient;
    using System.Linq;

    public class EFAndroidContactSettingRepository : EFRepository<ContactSetting>, IAndroidContactSettingRepository
    {
        public EFAndroidContactSettingRepository(ISmsPanelContext smsPanelContext)
            : base(smsPanelContext)
        {
        }

        public ContactSetting GetByDomainId(int domainId)
        {
            // SingleOrDefault throws if more than one setting shares the domain id.
            return context.ContactSettings.Include("DomainOwnor").SingleOrDefault(x => x.DomainId == domainId);
        }

        public ContactSetting GetByDomainName(string domainName)
        {
            // Matches on the owner's domain name; two owners may register the same name, and the
            // first setting found is returned.
            return context.ContactSettings.Include("DomainOwnor").FirstOrDefault(x => x.DomainOwnor.DomainName == domainName);
        }

        public bool ExistDomain(int domainId)
        {
            // True when a setting exists for the given domain id.
            return context.ContactSettings.Any(x => x.DomainId == domainId);
        }
    }
}
