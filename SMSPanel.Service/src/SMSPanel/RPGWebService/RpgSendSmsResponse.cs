namespace SMSPanel.RPGWebService
{
    /// <summary>
    /// Result of a send through RPG5000: one reference id per recipient, in the order the
    /// recipients were sent. A positive id means the message was accepted; zero, a negative code
    /// or text means it was not.
    /// </summary>
    public class RpgSendSmsResponse : RpgSendSmsLikeToLikeResponse
    {
        public string[] RefIds { get; set; }
    }
}
