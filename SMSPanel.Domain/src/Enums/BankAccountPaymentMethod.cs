/*
 * Names how a bank account accepts payment: bank receipt, electronic, or both.
 */
using System.ComponentModel;

namespace SMSPanel.Domain.Enums
{
    public enum BankAccountPaymentMethod
    {
        [Description("")]
        None = -10,
        [Description("فیش بانکی")]
        BankReceipt = 1,
        [Description("پرداخت الکترونیکی")]
        Electronic = 2,
        /// <summary>
        /// Both has its own value 3; with no Flags attribute it is a separate member, not a bitwise
        /// union of 1 and 2.
        /// </summary>
        [Description("هر دو")]
        Both = 3
    }
}
