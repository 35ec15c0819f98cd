namespace SMSPanel.ZarinCallWebService
{
    /// <summary>
    /// Send states of a ZarinCall voice message, as the API numbers them in SendStatus.
    /// </summary>
    public enum SendStatus
    {
        Canceled = 4
    }
}
