// Stand-in for SLS.SmartSms.Samples.Logic.BulkSendSmsModel from the SLS carrier's client library (not
// served by any package registry): the carrier's answer to a bulk (region/age/sex) send. Callers keep
// Message.SmsId as the ref id of the whole send. Read from the XMS reply's body by SmsWebService.BulkSend;
// the message element name is this stand-in's own.
using System.Xml.Serialization;

namespace SLS.SmartSms.Samples.Logic
{
    [XmlRoot(ElementName = "body")]
    public class BulkSendSmsModel
    {
        [XmlElement("message")]
        public BulkMessage Message { get; set; }

        public class BulkMessage
        {
            [XmlAttribute("id")]
            public long SmsId { get; set; }
        }
    }
}
