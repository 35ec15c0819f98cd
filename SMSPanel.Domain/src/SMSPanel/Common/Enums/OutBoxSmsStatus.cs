using System.ComponentModel;

namespace SMSPanel.Common.Enums
{
    /// <summary>
    /// Send state of an outbox message; Send is 1, the value SMSPanel.Domain.Enums.SMSSendStatus
    /// gives Sent. Callers that pass (int)Send as a day count for a delivery check therefore look
    /// at today only.
    /// </summary>
    public enum OutBoxSmsStatus
    {
        [Description("ارسال شده")]
        Send = 1
    }
}
