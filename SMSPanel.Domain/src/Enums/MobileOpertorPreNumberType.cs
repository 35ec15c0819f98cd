/*
 * Classifies operator number prefixes by line kind: permanent, prepaid credit, both, TD-LTE or
 * kids SIM.
 */
using System.ComponentModel;

namespace SMSPanel.Domain.Enums
{
    public enum MobileOpertorPreNumberType
    {
        [Description("")]
        None = -10,
        [Description("دائمی")]
        Permanent = 1,
        [Description("اعتباری")]
        Credit = 2,
        [Description("دائمی و اعتباری")]
        PermanentAndCredit = 3,
        [Description("TD-LTE")]
        TdLte = 4,
        [Description("سیم کارت کودک")]
        Kids = 5
    }
}
