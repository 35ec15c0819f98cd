// Stand-in for Hira.Gsm.Api.Models.SmsgatewayQueueStatusResponseModel from the outside Hira.Gsm.Api library (client of the GSM-modem
// gateway): the gateway's answer to a queue status query. Callers read only Success and Message.
namespace Hira.Gsm.Api.Models
{
    public class SmsgatewayQueueStatusResponseModel : GsmResult
    {
    }
}
