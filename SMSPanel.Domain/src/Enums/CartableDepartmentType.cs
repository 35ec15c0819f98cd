/*
 * Names the department a cartable item belongs to: support, sales, accounting or management, with
 * None at -10.
 */
using System.ComponentModel;

namespace SMSPanel.Domain.Enums
{
    public enum CartableDepartmentType
    {
        [Description("-")]
        None = -10,

        [Description("پشتیبانی")]
        Support = 1,
        [Description("فروش")]
        Sales = 2,
        [Description("حسابداری")]
        Accounting = 3,
        [Description("مدیریت")]
        Managment = 4
    }
}
