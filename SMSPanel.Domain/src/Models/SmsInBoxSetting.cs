using System.ComponentModel.DataAnnotations;

namespace SMSPanel.Domain.Models
{
    /// <summary>
    /// Inbox display settings, from the SMSInBox section.
    /// </summary>
    public class SmsInBoxSetting
    {
        [Display(Name = "نمایش صعودی لیست")]
        public bool DisplayListAsc { get; set; }
    }
}
