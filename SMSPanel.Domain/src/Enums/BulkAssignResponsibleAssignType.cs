/*
 * Chooses whether a bulk responsible assignment targets all users or only selected users, with
 * None at -10.
 */
using System.ComponentModel;

namespace SMSPanel.Domain.Enums
{
    public enum BulkAssignResponsibleAssignType
    {
        [Description("-")]
        None = -10,

        [Description("همه کاربران")]
        AllUsers = 1,
        [Description("کاربران انتخاب شده")]
        SelectedUsers = 2,
    }
}
