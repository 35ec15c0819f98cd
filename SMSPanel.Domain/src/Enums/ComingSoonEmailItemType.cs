/*
 * Lists item kinds for coming-soon emails; FAQ is the only member besides None.
 */
using System.ComponentModel;

namespace SMSPanel.Domain.Enums
{
    public enum ComingSoonEmailItemType
    {
        [Description("")]
        None = -10,

        [Description("سوالات متداول")]
        FAQ = 1
    }
}
