namespace SMSPanel.ZarinCallWebService
{
    /// <summary>
    /// Answer of ZarinCall to a new voice send: the id of the send, which later reads of
    /// messages/{id} take.
    /// </summary>
    public class ZarinCallSendResultModel
    {
        public string MessageId { get; set; }
    }
}
