using System;
using System.ComponentModel.DataAnnotations;

namespace SMSPanel.Domain.Models
{
    /// <summary>
    /// Window in which delivery reports are limited, from the DeliveryReport section. The hour and
    /// minute values repeat the parts of the two dates, 0 when a date is absent.
    /// </summary>
    public class DeliveryReportSetting
    {
        [Display(Name = "محدودیت فعال باشد؟")]
        public bool LimitationIsActive { get; set; }

        [Display(Name = "زمان شروع محدودیت")]
        public DateTime? LimitationStartDateTime { get; set; }

        [Display(Name = "زمان پایان محدودیت")]
        public DateTime? LimitationEndDateTime { get; set; }

        [Display(Name = "پیام محدودیت")]
        public string LimitationMessage { get; set; }

        [Display(Name = "ساعت شروع")]
        public int LimitationStartDateTimeHour { get; set; }

        [Display(Name = "دقیقه شروع")]
        public int LimitationStartDateTimeMinute { get; set; }

        [Display(Name = "ساعت پایان")]
        public int LimitationEndDateTimeHour { get; set; }

        [Display(Name = "دقیقه پایان")]
        public int LimitationEndDateTimeMinute { get; set; }
    }
}
