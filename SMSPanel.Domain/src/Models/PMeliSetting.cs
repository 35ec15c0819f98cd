/*
 * Carries the login pair for the PMeli carrier; the Display names give the labels shown for each
 * field.
 */
using System.ComponentModel.DataAnnotations;

namespace SMSPanel.Domain.Models
{
    /// <summary>
    /// Account of the PMeli carrier.
    /// </summary>
    public class PMeliSetting
    {
        [Display(Name = "نام کاربری پیامک ملی")]
        public string PMeliUser { get; set; }

        [Display(Name = "رمز عبور پیامک ملی")]
        public string PMeliPassword { get; set; }
    }
}
