/*
 * Says what a payment is for: charging the account, a line order, panel renewal, or the
 * number-saving app.
 */
using System.ComponentModel;

namespace SMSPanel.Domain.Enums
{
    public enum PaymentInvokeType
    {
        [Description("")]
        None = -10,

        [Description("شارژ حساب")]
        Charge = 1,
        [Description("سفارش خط")]
        LineRequest1 = 2,
        [Description("تمدید پنل")]
        RenewPanel = 3,
        [Description("اپلیکیشن ذخیره شماره")]
        SMSTabApplication = 4
    }
}
