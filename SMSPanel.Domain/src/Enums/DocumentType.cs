/*
 * Names the kinds of identity, phone and license documents a user can submit.
 */
using System.ComponentModel;

namespace SMSPanel.Domain.Enums
{
    public enum DocumentType
    {
        [Description("")]
        None = -10,
        [Description("تصویر کارت ملی/شناسنامه")]
        NationalCard = 1,
        [Description("تصویر قبض موبایل/سند موبایل")]
        Mobile = 2,
        [Description("تصویر قبض تلفن ثابت/اجاره نامه")]
        Phone = 3,
        [Description("مجوز")]
        License = 4,
        /// <summary>
        /// The label for Other also covers a written commitment, so such files fall under value 5.
        /// </summary>
        [Description("سایر/تعهد نامه")]
        Other = 5,
    }
}
