// Stand-in for ElmetroCommon.Enums.KioskSendSmsType from the outside ElmetroCommon library (not served by
// any package registry). SMSPanel.Domain.Models.KioskSendSms stores it in the SendSmsType column; no code
// in this repository names any of its members, so it carries the stored number only.
namespace ElmetroCommon.Enums
{
    public enum KioskSendSmsType
    {
    }
}
