/*
 * Chooses how a domain is reached: http, https, or through intermediary providers.
 */
using System.ComponentModel;

namespace SMSPanel.Domain.Enums
{
    public enum DomainProtocolType
    {
        [Description("-")]
        None = -10,

        [Description("http")]
        Http = 1,
        [Description("استفاده از سرویس دهنده های واسط")]
        Intermediate = 2,
        /// <summary>
        /// Https is 3, after Intermediate, so the two web protocols are not adjacent in number.
        /// </summary>
        [Description("https")]
        Https = 3
    }
}
