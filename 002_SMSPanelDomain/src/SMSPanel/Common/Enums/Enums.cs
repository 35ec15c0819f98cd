namespace SMSPanel.Common.Enums
{
    /// <summary>
    /// Holds enums that are reached through "using static SMSPanel.Common.Enums.Enums".
    /// </summary>
    public static class Enums
    {
        /// <summary>
        /// Which SLS report page a delivery lookup reads: the single-message page or the bulk
        /// page. Sms and NormalBulkDetail are the one-recipient page, BulkSms and DeliveryBulkDetail
        /// the page for a message with more than one recipient.
        /// </summary>
        public enum BulkDetailPageType
        {
            Sms = 1,
            NormalBulkDetail = Sms,
            BulkSms = 2,
            DeliveryBulkDetail = BulkSms
        }
    }
}
