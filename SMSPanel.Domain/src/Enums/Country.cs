/*
 * Supported countries, Iran as 1 and Iraq as 2, with Persian Description names.
 */
using System.ComponentModel;

namespace SMSPanel.Domain.Enums
{
    public enum Country
    {
        [Description("ایران")]
        Iran = 1,
        [Description("عراق")]
        Iraq = 2,
    }
}
