namespace SMSPanel.ArmaghanWebService
{
    /// <summary>
    /// Delivery of one message as the Armaghan API reports it: the message id it gave at send time
    /// and its ArmaghanSmsDelivery value.
    /// </summary>
    public class ArmaghanDeliveryModel
    {
        public string id { get; set; }

        public int state { get; set; }
    }
}
