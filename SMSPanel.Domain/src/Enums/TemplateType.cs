/*
 * Kind of template: an SMS text (1) or a web address (2), with None as -10. EFTemplateRepository
 * sends it to procedures as its integer value.
 */
using System.ComponentModel;

namespace SMSPanel.Domain.Enums
{
    public enum TemplateType
    {
        [Description("")]
        None = -10,
        [Description("پیامک")]
        Sms = 1,
        [Description("آدرس اینترنتی")]
        Url = 2,
    }
}
