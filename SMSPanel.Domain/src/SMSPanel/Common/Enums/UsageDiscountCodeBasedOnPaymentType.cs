/*
 * Payment kinds a discount code can apply to, numbered 1 to 5, each with Persian display text in
 * its Description attribute.
 */
using System.ComponentModel;

namespace SMSPanel.Common.Enums
{
    public enum UsageDiscountCodeBasedOnPaymentType : int
    {
        [Description("شارژ الکترونیک")]
        ElectronicCharge = 1,
        [Description("فیش بانکی")]
        BankReceipt = 2,
        [Description(" هر دو")]
        Both = 3,
        [Description("پرداخت مالی")]
        FinancialPayment = 4,
        [Description("پرداخت شارژ پیامک")]
        SMSChargePayment = 5
    }
}
