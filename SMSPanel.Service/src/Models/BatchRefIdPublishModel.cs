/*
 * Carries a collection of Ids, a single Id, a RefId string, an integer Delivery value and an
 * SMSSendStatus together.
 */
using SMSPanel.Domain.Enums;
using System.Collections.Generic;

namespace SMSPanel.Service.Models
{
    public class BatchRefIdPublishModel
    {
        public IEnumerable<long> Ids { get; set; }
        public long Id { get; set; }
        public string RefId { get; set; }
        public int Delivery { get; set; }
        public SMSSendStatus Status { get; set; }
    }
}
