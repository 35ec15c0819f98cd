namespace SMSPanel.Common.Enums
{
    /// <summary>
    /// Users allowed to pull delivery-report work, by user id: the two top-level accounts that own
    /// the delivery-report settings (see UsersName).
    /// </summary>
    public enum UsersId
    {
        DeliveryUserId = 2191,
        DeliveryUserId2 = 2201
    }
}
