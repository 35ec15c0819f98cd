// Stand-in for Hira.Gsm.Api.Models.DeliverySummaryResponseModel from the outside Hira.Gsm.Api library (client of the GSM-modem
// gateway): the gateway's delivery summary for one outbox message. Callers read only Success and Message.
namespace Hira.Gsm.Api.Models
{
    public class DeliverySummaryResponseModel : GsmResult
    {
    }
}
