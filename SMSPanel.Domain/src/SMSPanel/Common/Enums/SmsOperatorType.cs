using System.ComponentModel;

namespace SMSPanel.Common.Enums
{
    /// <summary>
    /// Operator a message went out to, stored as a number in the SmsOperatorType column. The
    /// values match OperatorType.
    /// </summary>
    public enum SmsOperatorType
    {
        [Description("")]
        Unknown = -10,
        [Description("همه")]
        Nothing = 0,
        [Description("همراه اول")]
        Mci = 1,
        [Description("ایرانسل")]
        Mtn = 2,
        [Description("رایتل")]
        Rightel = 3
    }
}
