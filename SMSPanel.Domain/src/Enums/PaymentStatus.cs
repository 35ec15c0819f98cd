/*
 * Tracks a payment through waiting for confirmation, paid, not paid, canceled, failed, or
 * connecting to the bank gateway, each with a Persian label.
 */
using System.ComponentModel;

namespace SMSPanel.Domain.Enums
{
    public enum PaymentStatus
    {
        [Description("")]
        None = -10,
        [Description("منتظر تایید")]
        WaitingForConfirm = 1,
        [Description("پرداخت شده")]
        Paid = 2,
        [Description("پرداخت نشده")]
        NotPaid = 3,
        [Description("انصراف از پرداخت")]
        Cancel = 4,
        [Description("پرداخت ناموفق")]
        Failed = 5,
        [Description("اتصال به درگاه بانک")]
        ConnectToBankGateway = 6
    }
}
