/*
 * Access levels View and Action, with None at -10. No member is 0, so default(AccessType) matches
 * no name.
 */
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace SMSPanel.Domain.Enums
{
    public enum AccessType
    {
        [Description("-")]
        None = -10,

        [Description("مشاهده")]
        View = 1,

        [Description("دسترسی")]
        Action = 2
    }
}
