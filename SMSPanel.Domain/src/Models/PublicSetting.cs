using System.ComponentModel.DataAnnotations;

namespace SMSPanel.Domain.Models
{
    /// <summary>
    /// General account settings, from the Public section. The two credit warning values come from
    /// the JSON stored under the CreditLimitWarning key.
    /// </summary>
    public class PublicSetting
    {
        [Display(Name = "شماره پيش فرض")]
        public string DefaultNumber { get; set; }

        [Display(Name = "هشدار ورود با ایمیل")]
        public bool LoginEmailAlarm { get; set; }

        [Display(Name = "هشدار ورود با پیامک")]
        public bool LoginSmsAlarm { get; set; }

        [Display(Name = "آی پی های مجاز ورود")]
        public string UserValidLoginIp { get; set; }

        [Display(Name = "آی پی های مجاز وب سرویس")]
        public string UserValidWebServiceIp { get; set; }

        [Display(Name = "شماره پیامک هشدار اعتبار")]
        public string CrerditLimitWarningSMSNumber { get; set; }

        [Display(Name = "مبلغ هشدار اعتبار")]
        public decimal CrerditLimitWarningAmount { get; set; }
    }
}
