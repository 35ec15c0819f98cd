/*
 * Ranks cartable priority in steps of 100 from Low to Urgent, so numeric comparison orders the
 * members, and None at -10 sorts below all of them.
 */
using System.ComponentModel;

namespace SMSPanel.Domain.Enums
{
    public enum CartablePriority
    {
        [Description("-")]
        None = -10,

        [Description("پایین")]
        Low = 100,
        [Description("عادی")]
        Normal = 200,
        [Description("بالا")]
        High = 300,
        [Description("اضطراری")]
        Urgent = 400
    }
}
