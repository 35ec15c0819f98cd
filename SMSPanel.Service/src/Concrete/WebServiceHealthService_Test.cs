/*
 * NUnit test that calls WebServiceHealthService.GetRahyabDeliveryByRefId with a fixed id and
 * asserts nothing, so it fails only if that call throws.
 */
using NUnit.Framework;
using SMSPanel.Domain;
using SMSPanel.Domain.Models;

namespace SMSPanel.Service.Concrete
{
    [TestFixture]
    public class WebServiceHealthService_Test
    {
        [Test]
        public void test_GetRahyabDeliveryByRefId()
        {
            WebServiceHealthService.GetRahyabDeliveryByRefId("1414074681090473986");
        }


    }
}
