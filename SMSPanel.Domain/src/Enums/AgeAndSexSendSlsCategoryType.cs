/*
 * Category types with explicit values 1 and 9. Each carries a short Description label and a longer
 * Display Name, while None has only a Description.
 */
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace SMSPanel.Domain.Enums
{
    public enum AgeAndSexSendSlsCategoryType
    {
        [Description("-")]
        None = -10,

        [Description("ارسال کشوری")]
        [Display(Name = "همراه اول با تقسیمات کشوری و جنسیت و سن")]
        Province = 1,

        [Description("ارسال منطقه پستی (تهران)")]
        [Display(Name = "همراه اول تهران تفکیک منطقه پستی و جنسیت")]
        PostalCode = 9
    }
}
