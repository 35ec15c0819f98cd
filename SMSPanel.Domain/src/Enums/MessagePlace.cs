/*
 * Selects where a system message appears: all pages, the dashboard, a popup, the agency panel or
 * announcements.
 */
using System.ComponentModel;

namespace SMSPanel.Domain.Enums
{
    public enum MessagePlace
    {
        [Description("-")]
        None = -10,

        [Description("همه ی صفحات")]
        AllPage = 1,
        [Description("داشبورد")]
        Dashboard = 2,
        [Description("پاپ آپ")]
        Popup = 3,
        [Description("پنل نمایندگی")]
        AdminPanel = 4,
        [Description("اطلاع رسانی")]
        Announcement = 5
    }
}
