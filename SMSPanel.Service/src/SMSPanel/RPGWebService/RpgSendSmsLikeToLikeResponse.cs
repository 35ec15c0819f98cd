namespace SMSPanel.RPGWebService
{
    /// <summary>
    /// Result of a like-to-like (many-to-many) send through RPG5000, as ManyToManySendResultModel
    /// holds it. Readers cast it to RpgSendSmsResponse to reach the reference ids, so a send that
    /// gives reference ids stores an RpgSendSmsResponse here.
    /// </summary>
    public class RpgSendSmsLikeToLikeResponse
    {
    }
}
