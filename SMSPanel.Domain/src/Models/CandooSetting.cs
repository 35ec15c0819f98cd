using System.ComponentModel.DataAnnotations;

namespace SMSPanel.Domain.Models
{
    /// <summary>
    /// Accounts of the Candoo carrier: the plain one and the C2 one.
    /// </summary>
    public class CandooSetting
    {
        [Display(Name = "نام کاربری کندو")]
        public string CandooUser { get; set; }

        [Display(Name = "رمز عبور کندو")]
        public string CandooPassword { get; set; }

        [Display(Name = "نام کاربری کندو C2")]
        public string CandooC2User { get; set; }

        [Display(Name = "رمز عبور کندو C2")]
        public string CandooC2Password { get; set; }
    }
}
