namespace SMSPanel.PMeliWebService
{
    /// <summary>
    /// One recipient of a PMeli (national SMS) send: its mobile and the message id the API gave it, or the API's
    /// error code when it refused that recipient.
    /// </summary>
    public class PMeliSendResponseModel
    {
        public string Mobile { get; set; }

        public string Id { get; set; }
    }
}
