using System.ComponentModel.DataAnnotations;

namespace SMSPanel.Domain.Models
{
    /// <summary>
    /// Customer club settings, from the CustomerClub section.
    /// </summary>
    public class CustomerClubSetting
    {
        [Display(Name = "گروه پیش فرض عضویت خودکار")]
        public int DefaultGroupForAutomaticRegistration { get; set; }
    }
}
