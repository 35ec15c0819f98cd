namespace ZarinCallService
{
    /// <summary>
    /// Delivery state a detail row starts with before any gateway has reported on it.
    /// </summary>
    public enum SendStatusDeliveryState
    {
        Unknown = 0
    }
}
