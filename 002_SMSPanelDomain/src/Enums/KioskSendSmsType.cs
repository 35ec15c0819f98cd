using System.ComponentModel;

namespace SMSPanel.Domain.Enums
{
    /// <summary>
    /// Which of the kiosk's messages a queued KioskSendSms row carries: the welcome message sent
    /// when a number is entered at the kiosk, or the survey link and survey text that follow it
    /// (KioskUserSetting).
    /// </summary>
    public enum KioskSendSmsType
    {
        [Description("پیام خوش آمد")] Welcome = 1,
        [Description("لینک نظرسنجی")] SurveyLink = 2,
        [Description("متن نظرسنجی")] SurveyContent = 3,
    }
}
