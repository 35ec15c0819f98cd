// Stand-in for Hira.Gsm.Api.Models.EnqueueLikeToLikeRequestModel from the outside Hira.Gsm.Api library
// (client of the GSM-modem gateway): a many-to-many send, one item per recipient, for one sending entity.
using System.Collections.Generic;

namespace Hira.Gsm.Api.Models
{
    public class EnqueueLikeToLikeRequestModel
    {
        public int LikeToLikeType { get; set; }

        public int LikeToLikeId { get; set; }

        public int LikeToLikeCreatorUserId { get; set; }

        public int LikeToLikeSimCardDeviceSender { get; set; }

        public List<EnqueueLikeToLikeItemInfoModel> Items { get; set; }
    }
}
