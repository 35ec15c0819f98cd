using System.ComponentModel.DataAnnotations;

namespace SMSPanel.Domain.Models
{
    /// <summary>
    /// Account of the SLS carrier, from the SLS section.
    /// </summary>
    public class SlsSetting
    {
        [Display(Name = "شناسه کاربری")]
        public int UserId { get; set; }

        [Display(Name = "شماره پيش فرض")]
        public string DefaultNumber { get; set; }

        [Display(Name = "رمز عبور")]
        public string Password { get; set; }
    }
}
