using System.ComponentModel.DataAnnotations;

namespace SMSPanel.Domain.Models
{
    /// <summary>
    /// Account of the Magfa carrier, from the Magfa section.
    /// </summary>
    public class MagfaSetting
    {
        [Display(Name = "شماره پيش فرض")]
        public string DefaultNumber { get; set; }

        [Display(Name = "دامنه")]
        public string Domain { get; set; }

        [Display(Name = "رمز عبور")]
        public string Password { get; set; }

        [Display(Name = "نام کاربری")]
        public string User { get; set; }
    }
}
