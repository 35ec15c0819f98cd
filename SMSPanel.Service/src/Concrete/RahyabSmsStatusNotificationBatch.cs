/*
 * One batch: its batchID attribute plus the repeated sms elements, gathered into an array.
 */
using System.Xml.Serialization;

namespace SMSPanel.Service.Concrete
{
  public class RahyabSmsStatusNotificationBatch
  {
    [XmlAttribute("batchID")]
    public string BatchId { get; set; }

    [XmlElement("sms")]
    public RahyabSmsStatusNotificationBatchItem[] Messages { get; set; }
  }
}
