/*
 * Lists how an SMS send was invoked: direct, queued, or none.
 */
using System.ComponentModel;

namespace SMSPanel.Service.Enums
{
    public enum SMSSendInvokedType
    {
        /// <summary>
        /// None sits at -10, away from the zero-based values below.
        /// </summary>
        [Description("-")] None = -10,
        [Description("ارسال مستقیم")] Direct = 0,
        [Description("در نوبت ارسال")] Enqueue = 1
    }
}
