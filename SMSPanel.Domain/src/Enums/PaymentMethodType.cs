/*
 * Chooses bank receipt or electronic payment; unlike BankAccountPaymentMethod it has no Both
 * member.
 */
using System.ComponentModel;

namespace SMSPanel.Domain.Enums
{
    public enum PaymentMethodType
    {
        [Description("")]
        None = -10,

        [Description("فیش بانکی")]
        BankReceipt = 1,
        [Description("پرداخت الکترونیکی")]
        Electronic = 2
    }
}
