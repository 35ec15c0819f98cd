/*
 * Tracks a customer club contact's consent: pending, declined by the contact, or confirmed.
 */
using System.ComponentModel;

namespace SMSPanel.Domain.Enums
{
    public enum CustomerClubContactStatus
    {
        [Description("")]
        None = -10,
        [Description("منتظر تایید")]
        Pending = 1,
        [Description("عدم تمایل مخاطب")]
        Reject = 2,
        [Description("تایید شده")]
        Confirmed = 3,
    }
}
