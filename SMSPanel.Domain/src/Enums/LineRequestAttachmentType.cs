/*
 * Names the files attached to a line request: national card, phone bill, registration form and
 * proof of mobile line ownership.
 */
using System.ComponentModel;

namespace SMSPanel.Domain.Enums
{
    public enum LineRequestAttachmentType
    {
        [Description("-")]
        None = -10,

        [Description("کارت ملی")]
        NationalCard = 1,
        [Description("قبض تلفن")]
        PhoneBill = 2,
        [Description("فرم ثبت نام")]
        RegisterForm = 3,
        /// <summary>
        /// Values 4 and 5 both concern the mobile line owner, one for the owner's national card and
        /// one for the line document.
        /// </summary>
        [Description("کارت ملی صاحب خط موبایل")]
        MobileOwnershipNationalCard = 4,
        [Description("تصویر سند خط موبایل")]
        MobileOwnershipDocument = 5
    }
}
