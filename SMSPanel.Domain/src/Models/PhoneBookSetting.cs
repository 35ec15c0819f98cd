using System.ComponentModel.DataAnnotations;

namespace SMSPanel.Domain.Models
{
    /// <summary>
    /// Phone book settings, from the PhoneBook section.
    /// </summary>
    public class PhoneBookSetting
    {
        [Display(Name = "متن پیامک خوش آمد گویی")]
        public string WelcomeSmsText { get; set; }
    }
}
