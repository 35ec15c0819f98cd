/*
 * Lists the payment gateways a bank account can use, each paired with a Persian display label
 * through a Description attribute.
 */
using System.ComponentModel;

namespace SMSPanel.Domain.Enums
{
    public enum BankAccountGateway
    {
        /// <summary>
        /// None uses -10 and an empty label, so it stays outside the 1 to 8 range of real gateways.
        /// </summary>
        [Description("")]
        None = -10,
        [Description("ملت")]
        Mellat = 1,
        [Description("پارسیان")]
        Parsian = 2,
        [Description("پاسارگاد")]
        Pasargad = 3,
        [Description("سامان")]
        Saman = 4,
        [Description("امپاد")]
        Ampad = 5,
        [Description("زرین پال")]
        Zarinpal = 6,
        [Description("پارس پال")]
        Parspal = 7,
        [Description("پی لاین")]
        Payline = 8
    }
}
