/*
 * Marks whether a charge raises (Inc) or lowers (Dec) a balance, with None at -10.
 */
using System.ComponentModel;

namespace SMSPanel.Domain.Enums
{
    public enum ChargeDirection
    {
        [Description("-")]
        None = -10,

        [Description("افزایش")]
        Inc = 1,
        [Description("کاهش")]
        Dec = 2
    }
}
