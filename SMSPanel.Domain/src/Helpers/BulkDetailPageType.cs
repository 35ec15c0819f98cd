namespace SMSPanel.Domain.Helpers
{
    /// <summary>
    /// Which view of an SLS message a status read stands for: the one-recipient view (Sms, also
    /// called NormalBulkDetail) or the view of a message to many recipients (BulkSms, also called
    /// DeliveryBulkDetail). Helper.GetSlsSmsStatus reads the second per recipient.
    /// </summary>
    public enum BulkDetailPageType
    {
        Sms = 1,
        NormalBulkDetail = Sms,
        BulkSms = 2,
        DeliveryBulkDetail = BulkSms
    }
}
