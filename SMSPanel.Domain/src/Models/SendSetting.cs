/*
 * Holds the switch and the timing numbers for automatic bulk sending; the ints carry no range
 * attributes, so their units and limits rest with the code that reads them.
 */
using System.ComponentModel.DataAnnotations;

namespace SMSPanel.Domain.Models
{
    /// <summary>
    /// Timing of automatic bulk sends, from the SendSetting section.
    /// </summary>
    public class SendSetting
    {
        [Display(Name = "ارسال انبوه خودکار")]
        public bool AutoBulkSend { get; set; }

        [Display(Name = "فاصله تکرار")]
        public int RecurrenceInterval { get; set; }

        [Display(Name = "فاصله ارسال")]
        public int SendingInterval { get; set; }

        [Display(Name = "حداکثر تعداد بچ ارسال")]
        public int SendingParentBatchMax { get; set; }
    }
}
