// Stand-in for SLS.SmartSms.Samples.Logic.MessageStatus from the SLS carrier's client library (not served
// by any package registry): the carrier's status of one sent message. Callers match SmsId against their
// stored ref ids and compare Status with the SlsSmsDelivery codes; RpgAgeAndSexManager also builds these
// from the RPG service's answers.
using System.Xml.Serialization;

namespace SLS.SmartSms.Samples.Logic
{
    public class MessageStatus
    {
        [XmlAttribute("id")]
        public long SmsId { get; set; }

        [XmlAttribute("status")]
        public short Status { get; set; }
    }
}
