/*
 * Active and inactive states with None at -10, each carrying its displayed label in Description.
 * The value 0 matches no member.
 */
using System.ComponentModel;

namespace SMSPanel.Domain.Enums
{
    /// <summary>
    /// وضعیت
    /// </summary>
    public enum ActiveStatus
    {
        [Description("-")]
        None = -10,

        [Description("فعال")]
        Acive = 1,

        [Description("غیر فعال")]
        InActive = 2
    }
}
