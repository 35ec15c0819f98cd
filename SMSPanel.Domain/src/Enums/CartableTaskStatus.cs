/*
 * Lists the task states in a cartable, from not started through review, action, acceptance,
 * rejection or cancellation, plus line registration states.
 */
using System.ComponentModel;

namespace SMSPanel.Domain.Enums
{
    public enum CartableTaskStatus
    {
        [Description("-")]
        None = -10,

        [Description("بررسی نشده")]
        NotStarted = 1,
        [Description("در حال بررسی")]
        UnderReview = 2,
        [Description("در دست اقدام")]
        Underway = 3,
        [Description("اقدام شده")]
        Completed = 4,
        [Description("رد شده")]
        Rejected = 5,
        [Description("تایید شده")]
        Accepted = 6,
        [Description("موکول به آینده")]
        ForTheFuture = 7,
        [Description("منتظر تایید")]
        WaitingForConfirm = 8,
        [Description("انصراف داده شده")]
        Canceled = 9,
        /// <summary>
        /// Values 10 to 14 carry the same labels as LineRequestStatus members 2 to 6 but under
        /// other numbers, for example WaitingReply is 10 here and 2 there, so casting between the
        /// two enums by number does not keep the meaning.
        /// </summary>
        [Description("در حال استعلام")]
        WaitingReply = 10,
        [Description("شماره آزاد جهت ثبت")]
        FreeForRegister = 11,
        [Description("منتظر ثبت")]
        WaitForRegister = 12,
        [Description("شماره ثبت شده")]
        Registerd = 13,
        [Description("شماره آزاد نمی باشد")]
        NotAvailable = 14,
    }
}
