/*
 * Tracks a line request through review, inquiry, number availability and registration, or
 * rejection.
 */
using System.ComponentModel;

namespace SMSPanel.Domain.Enums
{
    public enum LineRequestStatus
    {
        [Description("-")]
        None = -10,

        /// <summary>
        /// The same labels reappear in CartableTaskStatus under other numbers, for example
        /// WaitingReply is 2 here and 10 there.
        /// </summary>
        [Description("در حال بررسی")]
        UnderReview = 1,
        [Description("در حال استعلام")]
        WaitingReply = 2,
        [Description("شماره آزاد جهت ثبت")]
        FreeForRegister = 3,
        [Description("منتظر ثبت")]
        WaitForRegister = 4,
        [Description("شماره ثبت شده")]
        Registerd = 5,
        [Description("شماره آزاد نمی باشد")]
        NotAvailable = 6,
        [Description("رد شده")]
        Rejected = 7,
    }
}
