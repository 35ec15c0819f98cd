/*
 * Root of an XML status notification; it holds one batch element.
 */
using System.Xml.Serialization;

namespace SMSPanel.Service.Concrete
{
  [XmlRoot("smsStatusNotification")]
  public class RahyabSmsStatusNotification
  {
    [XmlElement("batch")]
    public RahyabSmsStatusNotificationBatch Batch { get; set; }
  }
}
