/*
 * Carries one intelligent send's ID, creator, status, sender, refund and cost flags, and creator
 * IP. A null DecreaseCostIsDone stays distinct from false.
 */
using SMSPanel.Domain.Enums;

namespace SMSPanel.Domain.Concrete
{
    public class IntelligentSendWaitForClacCostList
    {
        public int IntelligentSendId { get; set; }
        public int CreatorId { get; set; }
        public SMSStatus Status { get; set; }
        public string Sender { get; set; }
        public bool RefundProcessed { get; set; }
        public bool? DecreaseCostIsDone { get; set; }
        public string CreatorIp { get; set; }
    }
}
