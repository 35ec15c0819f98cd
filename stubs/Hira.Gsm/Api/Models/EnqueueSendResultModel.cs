// Stand-in for the per-recipient entry of the Hira.Gsm.Api send answers (outside Hira.Gsm.Api library,
// client of the GSM-modem gateway): the gateway's reference for one queued message and its mobile.
namespace Hira.Gsm.Api.Models
{
    public class EnqueueSendResultModel
    {
        public string RefId { get; set; }

        public string Mobile { get; set; }
    }
}
