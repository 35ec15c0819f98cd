/*
 * Holds the user name, password and default number used for sending voice calls, with display
 * names for a settings form.
 */
using System.ComponentModel.DataAnnotations;

namespace SMSPanel.Domain.Models
{
    /// <summary>
    ///     تنظیمات ارسال تماس صوتی
    /// </summary>
    public class VoiceSetting
    {
        [Display(Name = "نام کاربری")]
        public string User { get; set; }

        [Display(Name = "رمز عبور")]
        public string Password { get; set; }

        [Display(Name = "شماره پيش فرض")]
        public string DefaultNumber { get; set; }
    }
}
