namespace SMSPanel.Domain.Helpers
{
    /// <summary>
    /// Which view of an SLS message a status read stands for: a single message (Sms, or the
    /// NormalBulkDetail of one recipient) or a message to many recipients (BulkSms, or the
    /// DeliveryBulkDetail of its recipients). Helper.GetSlsSmsStatus reads the bulk kinds per
    /// recipient.
    /// </summary>
    public enum BulkDetailPageType
    {
        Sms = 1,
        BulkSms = 2,
        NormalBulkDetail = 3,
        DeliveryBulkDetail = 4
    }
}
