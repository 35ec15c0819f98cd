namespace SMSPanel.FanapWebService.Dtos
{
    /// <summary>
    /// One recipient of a Fanap send: its mobile and the message id the API gave it, or the API's
    /// error code when it refused that recipient.
    /// </summary>
    public class FanapSendResponseModel
    {
        public string Mobile { get; set; }

        public string Id { get; set; }
    }
}
