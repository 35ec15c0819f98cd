// Stand-in for Hira.Gsm.Api.Models.SmsgatewaySetPeriorityResponseModel from the outside Hira.Gsm.Api library (client of the GSM-modem
// gateway): the gateway's answer to a priority change for one outbox message. Callers read only Success and Message.
namespace Hira.Gsm.Api.Models
{
    public class SmsgatewaySetPeriorityResponseModel : GsmResult
    {
    }
}
