/*
 * NUnit test that calls GetProtocolByDomainName over a new SmsPanelContext. It has no assertion,
 * so it fails only if the call throws.
 */
namespace SMSPanel.Domain.Concrete
{
    using Models;
    using NUnit.Framework;

    [TestFixture]
    public class EFDomainRepository_Test
    {
        [Test]
        public void test_GetProtocolByDomainName()
        {
            var repo = new EFDomainRepository(new SmsPanelContext());

            var result = repo.GetProtocolByDomainName("http://login.smspanel-host.example");
        }
    }
}
