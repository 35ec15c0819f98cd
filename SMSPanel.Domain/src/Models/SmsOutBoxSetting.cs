using System.ComponentModel.DataAnnotations;

namespace SMSPanel.Domain.Models
{
    /// <summary>
    /// Outbox settings, from the SmsOutBox section.
    /// </summary>
    public class SmsOutBoxSetting
    {
        [Display(Name = "عدم ارسال به لیست سیاه مخابرات از سیم کارت")]
        public bool DisableSendToTelecomBlackListFromSim { get; set; }
    }
}
