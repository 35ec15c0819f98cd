// Stand-in for Hira.Gsm.Api.Models.EnqueueResponseModel from the outside Hira.Gsm.Api library (client of
// the GSM-modem gateway): the answer to Enqueue/EnqueueEx, one entry per queued mobile.
using System.Collections.Generic;

namespace Hira.Gsm.Api.Models
{
    public class EnqueueResponseModel
    {
        public List<EnqueueSendResultModel> SendResult { get; set; }
    }
}
