// Stand-in for Hira.Gsm.Api.Models.EnqueueLikeToLikeResponseModel from the outside Hira.Gsm.Api library
// (client of the GSM-modem gateway): the answer to EnqueueLikeToLike, one entry per queued item.
using System.Collections.Generic;

namespace Hira.Gsm.Api.Models
{
    public class EnqueueLikeToLikeResponseModel
    {
        public List<EnqueueSendResultModel> SendResult { get; set; }
    }
}
