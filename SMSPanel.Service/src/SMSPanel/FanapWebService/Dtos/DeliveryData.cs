namespace SMSPanel.FanapWebService.Dtos
{
    /// <summary>
    /// Delivery of one message as the Fanap API reports it: the reference id it gave at send time
    /// and its FanapDeliveryStatus value.
    /// </summary>
    public class DeliveryData
    {
        public string RefId { get; set; }

        public int Status { get; set; }
    }
}
