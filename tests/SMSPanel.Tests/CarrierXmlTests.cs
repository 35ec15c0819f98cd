using System;
using SMSPanel.Common;
using SMSPanel.Service.Concrete;
using SMSPanel.Service.Concrete.RpgAgeAndSex;
using Xunit;

namespace SMSPanel.Tests
{
    /// <summary>
    /// Carrier XML read with CommonHelper.DeserializeXml into the first-commit contract types.
    /// </summary>
    public class CarrierXmlTests
    {
        [Fact]
        public void RpgProvinceReplyReadsInsideTheWrapperGetProvinceAdds()
        {
            // The reply is a run of Province elements with no single root, so it cannot be read on
            // its own as an XML document.
            var reply = "<Province><ID>8</ID><Name>تهران</Name></Province><Province><ID>3</ID><Name>فارس</Name></Province>";

            // The reply is wrapped in AllProvince/Provinces, the shape RpgAgeAndSexProvinceList
            // expects.
            var provinces = CommonHelper.DeserializeXml<RpgAgeAndSexProvinceList>(
                "<AllProvince><Provinces>" + reply + "</Provinces></AllProvince>").Provinces;

            Assert.Equal(2, provinces.Length);
            Assert.Equal(8, provinces[0].Id);
            Assert.Equal("فارس", provinces[1].Name);
        }

        [Fact]
        public void RahyabNotificationReadsBatchIdAndEveryMessage()
        {
            var xml = "<smsStatusNotification><batch batchID=\"HAYA+123\">" +
                      "<sms messageId=\"1\"><destAddr>989121234567</destAddr><status>MT_DELIVERED</status><time>2024/03/20 10:00:00</time></sms>" +
                      "<sms messageId=\"2\"><destAddr>989351234567</destAddr><status>GW-FAILED</status><time>2024/03/20 10:01:00</time></sms>" +
                      "</batch></smsStatusNotification>";

            // The batchID attribute lands in BatchId, and each sms element's destAddr and status
            // land in Mobile and DeliveryStatus.
            var notification = CommonHelper.DeserializeXml<RahyabSmsStatusNotification>(xml);

            Assert.Equal("HAYA+123", notification.Batch.BatchId);
            Assert.Equal(2, notification.Batch.Messages.Length);
            Assert.Equal("989351234567", notification.Batch.Messages[1].Mobile);
            Assert.Equal("GW-FAILED", notification.Batch.Messages[1].DeliveryStatus);
        }

        [Fact]
        public void InvalidXmlThrowsInvalidOperation()
        {
            // The document is truncated. The test requires the failure to surface as
            // InvalidOperationException.
            Assert.Throws<InvalidOperationException>(() => CommonHelper.DeserializeXml<RpgAgeAndSexCityList>("<CityOfProvince><Cities>"));
        }
    }
}
