using System.ComponentModel.DataAnnotations;

namespace SMSPanel.Domain.Models
{
    /// <summary>
    /// Account of the Asanak carrier, from the Asanak section.
    /// </summary>
    public class AsanakSetting
    {
        [Display(Name = "نام کاربری")]
        public string User { get; set; }

        [Display(Name = "شماره پيش فرض")]
        public string DefaultNumber { get; set; }

        [Display(Name = "رمز عبور")]
        public string Password { get; set; }
    }
}
