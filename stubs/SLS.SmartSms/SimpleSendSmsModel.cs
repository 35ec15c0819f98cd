// Stand-in for SLS.SmartSms.Samples.Logic.SimpleSendSmsModel from the SLS carrier's client library (not
// served by any package registry): the carrier's answer for one message sent to one mobile. Callers keep
// SmsId as the ref id, read StatusId (codes starting "69" are failures; SlsSmsDelivery.BlackListed marks a
// black-listed number) and find the recipient by "0" + Mobile.
using System.Xml.Serialization;

namespace SLS.SmartSms.Samples.Logic
{
    public class SimpleSendSmsModel
    {
        [XmlAttribute("id")]
        public long SmsId { get; set; }

        [XmlAttribute("status")]
        public int StatusId { get; set; }

        [XmlAttribute("mobile")]
        public long Mobile { get; set; }
    }
}
