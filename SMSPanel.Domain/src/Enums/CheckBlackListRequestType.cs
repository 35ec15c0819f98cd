/*
 * Two request sizes whose Display names, used here instead of Description, split at 100,000: Low
 * is below that number and High is above it.
 */
using System.ComponentModel.DataAnnotations;

namespace SMSPanel.Domain.Enums
{
    public enum CheckBlackListRequestType
    {
        [Display(Name = "تعداد پایین(کمتر از 100,000)")]
        Low = 1,
        [Display(Name = "تعداد بالا(بیشتر از 100,000)")]
        High = 2,
    }
}
