using System.ComponentModel.DataAnnotations;

namespace SMSPanel.Domain.Models
{
    /// <summary>
    /// Settings of the AdminPanel section. The three mail values come from the Domains row of the
    /// current domain, not from the section.
    /// </summary>
    public class AdminPanelSetting
    {
        [Display(Name = "شماره پيش فرض")]
        public string DefaultNumber { get; set; }

        [Display(Name = "ایمیل فرستنده پیش فرض")]
        public string DefaultMailSender { get; set; }

        [Display(Name = "رمز عبور ایمیل پیش فرض")]
        public string DefaultMailPassword { get; set; }

        [Display(Name = "SMTP")]
        public string SMTP { get; set; }

        [Display(Name = "ایمیل ایران BTS")]
        public string IranBTSEmail { get; set; }

        [Display(Name = "درصد مالیات بر ارزش افزوده")]
        public int VATPercent { get; set; }
    }
}
