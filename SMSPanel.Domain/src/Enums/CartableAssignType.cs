/*
 * Gives the purpose a cartable item is assigned for, from viewing through action, review,
 * follow-up and confirmation to termination.
 */
using System.ComponentModel;

namespace SMSPanel.Domain.Enums
{
    public enum CartableAssignType
    {
        /// <summary>
        /// None uses -10 and a dash label, so it stays clear of the 1 to 6 range.
        /// </summary>
        [Description("-")]
        None = -10,

        [Description("جهت مشاهده")]
        View = 1,
        [Description("جهت اقدام")]
        Action = 2,
        [Description("جهت بررسی")]
        Survey = 3,
        [Description("جهت پیگیری")]
        Followup = 4,
        [Description("جهت تایید")]
        Confirmation = 5,
        [Description("جهت خاتمه")]
        Termination = 6
    }
}
