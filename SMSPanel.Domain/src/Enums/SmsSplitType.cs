/*
 * Split mode with Persian labels: Symmetrical is 1 and Asymmetric is 2. None is -10 and displays
 * as a dash.
 */
using System.ComponentModel;

namespace SMSPanel.Domain.Enums
{
    public enum SmsSplitType
    {
        [Description("-")]
        None = -10,
        [Description("متقارن")]
        Symmetrical = 1,
        [Description("نامتقارن")]
        Asymmetric = 2,
    }
}
