/*
 * Chooses how an operator send report is split: by prefix, by user, by both, or as one overall
 * total.
 */
using System.ComponentModel;

namespace SMSPanel.Domain.Enums
{
    public enum OperatorSendReportSeparationType
    {
        [Description("")]
        None = -10,
        [Description("پیش شماره")]
        Route = 1,
        [Description("کاربران")]
        User = 2,
        [Description("پیش شماره و کاربران")]
        RouteAndUser = 3,
        [Description("سر جمع کل")]
        All = 4
    }
}
