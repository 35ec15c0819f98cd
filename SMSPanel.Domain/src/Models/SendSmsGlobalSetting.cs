using System.ComponentModel.DataAnnotations;

namespace SMSPanel.Domain.Models
{
    /// <summary>
    /// Send limits for the whole panel, from the SendSmsGlobal section.
    /// </summary>
    public class SendSmsGlobalSetting
    {
        [Display(Name = "ارسال گروهی غیر فعال باشد؟")]
        public bool DisableGroupSendSms { get; set; }

        [Display(Name = "حداکثر تعداد گیرندگان ارسال سریع")]
        public int MaxQuickSendReceivers { get; set; }
    }
}
