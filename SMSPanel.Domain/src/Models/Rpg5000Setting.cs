using System.ComponentModel.DataAnnotations;

namespace SMSPanel.Domain.Models
{
    /// <summary>
    /// Account of the RPG 5000 line carrier, from the RPG5000 section.
    /// </summary>
    public class Rpg5000Setting
    {
        [Display(Name = "نام کاربری")]
        public string Username { get; set; }

        [Display(Name = "رمز عبور")]
        public string Password { get; set; }
    }
}
