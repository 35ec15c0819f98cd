namespace SMSPanel.ArianTellWebService.Models
{
    /// <summary>
    /// One recipient of an ArianTell send: its mobile and the message id the API gave it, or the
    /// API's error code when it refused that recipient.
    /// </summary>
    public class ArianTellSendResponseModel
    {
        public string Mobile { get; set; }

        public string Id { get; set; }
    }
}
