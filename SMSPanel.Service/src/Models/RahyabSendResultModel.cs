using System.Collections.Generic;

namespace SMSPanel.Service.Models
{
    /// <summary>
    /// Outcome of a Rahyab group send: one entry per batch sent, in send order.
    /// </summary>
    public class RahyabSendResultModel
    {
        public List<RahyabBatchSendResult> SendResult { get; set; }
    }
}
