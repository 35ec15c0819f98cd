namespace SMSPanel.PMeliWebService
{
    /// <summary>
    /// Delivery state of one PMeli message: the message id given at send time and its status as a
    /// PMeliSmsDelivery code.
    /// </summary>
    public class PMeliDeliveryResponseModel
    {
        public string Id { get; set; }

        public int Status { get; set; }
    }
}
