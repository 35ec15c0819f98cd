/*
 * Holds the ArianTell user name and password with Persian display labels; Helper also reads a pair
 * by these names from appSettings.
 */
using System.ComponentModel.DataAnnotations;

namespace SMSPanel.Domain.Models
{
    /// <summary>
    /// Account of the ArianTell carrier.
    /// </summary>
    public class ArianTellSetting
    {
        [Display(Name = "نام کاربری آرین تل")]
        public string ArianTellUser { get; set; }

        [Display(Name = "رمز عبور آرین تل")]
        public string ArianTellPassword { get; set; }
    }
}
