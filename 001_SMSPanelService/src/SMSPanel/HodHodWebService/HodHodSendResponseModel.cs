namespace SMSPanel.HodHodWebService
{
    /// <summary>
    /// One recipient of a HodHod send: its mobile and the message id the API gave it, or the API's
    /// error code when it refused that recipient.
    /// </summary>
    public class HodHodSendResponseModel
    {
        public string Mobile { get; set; }

        public string Id { get; set; }
    }
}
