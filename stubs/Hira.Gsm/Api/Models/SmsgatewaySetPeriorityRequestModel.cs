// Stand-in for Hira.Gsm.Api.Models.SmsgatewaySetPeriorityRequestModel from the outside Hira.Gsm.Api library
// (client of the GSM-modem gateway): sets the send priority of one outbox message.
namespace Hira.Gsm.Api.Models
{
    public class SmsgatewaySetPeriorityRequestModel
    {
        public int smsPanelOutboxId { get; set; }

        public int priority { get; set; }
    }
}
