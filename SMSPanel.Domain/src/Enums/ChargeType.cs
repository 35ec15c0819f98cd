/*
 * Lists charge kinds; SendSMS is the only member besides the -10 None.
 */
using System.ComponentModel;

namespace SMSPanel.Domain.Enums
{
    public enum ChargeType
    {
        [Description("-")]
        None = -10,

        [Description("ارسال پیامک")]
        SendSMS = 1
    }
}
