// Stand-in for Hira.Gsm.Api.Models.SmsgatewayGetPeriorityRequestModel from the outside Hira.Gsm.Api library
// (client of the GSM-modem gateway): asks the send priority of one outbox message.
namespace Hira.Gsm.Api.Models
{
    public class SmsgatewayGetPeriorityRequestModel
    {
        public int smsPanelOutboxId { get; set; }
    }
}
