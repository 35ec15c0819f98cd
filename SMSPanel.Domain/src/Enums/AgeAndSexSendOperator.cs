/*
 * Two operator choices, Sls = 1 and Rpg = 2, with None at -10 and no member at 0.
 */
using System.ComponentModel;

namespace SMSPanel.Domain.Enums
{
    public enum AgeAndSexSendOperator
    {
        [Description("-")]
        None = -10,

        [Description("راهکار سرزمین هوشمند")]
        Sls = 1,

        [Description("رهیاب پیام گستران")]
        Rpg = 2
    }
}
