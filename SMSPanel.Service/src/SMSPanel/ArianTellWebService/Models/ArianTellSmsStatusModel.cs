namespace SMSPanel.ArianTellWebService.Models
{
    /// <summary>
    /// One delivery report that ArianTell pushes to the panel on its own. status is the API's text
    /// ("Delivered", "Accepted", "Sent", "NotSent"); MessageId may be empty.
    /// </summary>
    public class ArianTellSmsStatusModel
    {
        public string Mobile { get; set; }

        public string status { get; set; }

        public string MessageId { get; set; }
    }
}
