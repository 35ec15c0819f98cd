/*
 * Sets who a message targets: a product package, one user, or a user type.
 */
using System.ComponentModel;

namespace SMSPanel.Domain.Enums
{
    public enum MessageTargetType
    {
        [Description("-")]
        None = -10,

        [Description("بسته")]
        Product = 1,
        [Description("کاربر")]
        User = 2,
        [Description("نوع کاربر")]
        UserType = 3
    }
}
