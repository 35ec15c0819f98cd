using System.ComponentModel;

namespace SMSPanel.Common.Enums
{
    /// <summary>
    /// User kinds with the titles used to address a user in messages. The values are those of
    /// SMSPanel.Domain.Enums.UserType, so a user's type can be cast across.
    /// </summary>
    public enum UserTypes
    {
        [Description("")]
        None = -10,
        [Description("مدیر سیستم")]
        SysAdmin = 1,
        [Description("کاربر")]
        User = 2,
        [Description("نماینده")]
        Reseller = 3,
        [Description("کارمند")]
        Employee = 4,
        [Description("بازاریاب")]
        Marketer = 5
    }
}
