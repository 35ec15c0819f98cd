using System.ComponentModel;

namespace SMSPanel.Common.Enums
{
    /// <summary>
    /// How the cost of undelivered messages is given back. The value is stored in the
    /// RefundCostType columns of tariff prices, products and sends. None means nothing is refunded.
    /// </summary>
    public enum TariffPriceRefundCostType
    {
        [Description("")]
        None = -10,
        NotSpecified = 0,
        Accurate = 1,
        Credit = 2,
        UnReachable = 3,
        BelsaNo = 4,
        Type2 = 5,
        NegativeZero = 6,
        BlackListedDestination = 7,
        NotifyStatusIsNotDelivered = 8,
        SimCardSmsDeliveryReportWithOutLineMaster = 9,
        ERROR_VALUE_NOT_SET = 10
    }
}
