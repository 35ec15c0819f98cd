/*
 * Separates the ordinary cartable from the follow-up cartable.
 */
using System.ComponentModel;

namespace SMSPanel.Domain.Enums
{
    public enum CartableInvokeType
    {
        [Description("-")]
        None = -10,

        [Description("کارتابل")]
        Cartable = 1,
        [Description("کارتابل پیگیری")]
        Pursuit = 2
    }
}
