namespace SMSPanel.ArianTellWebService.Models
{
    /// <summary>
    /// Delivery of one message in an ArianTell delivery answer: the message id the API gave at send
    /// time and its ArianTellSmsDelivery value.
    /// </summary>
    public class ArianTellDeliveryModel
    {
        public string id { get; set; }

        public int deliveryStatus { get; set; }
    }
}
