using System.ComponentModel;

namespace SMSPanel.Common.Enums
{
    /// <summary>
    /// Mobile operator of a number, as CommonHelper.GetOperatorType finds it from the prefix.
    /// HamrahAval is Mci, Irancell is Mtn, and RighTel, RighTell and Rightel are one value.
    /// Nothing (0) means no operator is chosen, for example a filter over all operators; a number
    /// no operator owns is Unknown.
    /// </summary>
    public enum OperatorType
    {
        [Description("")]
        Unknown = -10,
        [Description("همه")]
        Nothing = 0,
        [Description("همراه اول")]
        Mci = 1,
        HamrahAval = Mci,
        [Description("ایرانسل")]
        Mtn = 2,
        Irancell = Mtn,
        [Description("رایتل")]
        Rightel = 3,
        RighTel = Rightel,
        RighTell = Rightel
    }
}
