namespace SMSPanel.Common
{
    /// <summary>
    /// One recipient of a carrier REST send: its mobile and the message id the API gave it, or the
    /// API's error code when it refused that recipient.
    /// </summary>
    public class SmsSendResponseModel
    {
        public string Mobile { get; set; }

        public string Id { get; set; }
    }
}
