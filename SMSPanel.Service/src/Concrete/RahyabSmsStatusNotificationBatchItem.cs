using System.Xml.Serialization;

namespace SMSPanel.Service.Concrete
{
  /// <summary>
  /// One sms entry in a batch: message id as an attribute, with destination, status and time kept
  /// as raw strings.
  /// </summary>
  public class RahyabSmsStatusNotificationBatchItem
  {
    [XmlAttribute("messageId")]
    public string MessageId { get; set; }

    [XmlElement("destAddr")]
    public string Mobile { get; set; }

    [XmlElement("status")]
    public string DeliveryStatus { get; set; }

    [XmlElement("time")]
    public string DeliveryTime { get; set; }
  }
}
