/*
 * Flat projection of an outbox record: its sender, its creator, and an integer-coded refund type
 * and send method.
 */
using SMSPanel.Domain.Enums;

namespace SMSPanel.Domain.Models
{
    public class RefundCostSMSInoutBoxModel
    {
        public int ID { get; set; }
        public string From { get; set; }
        public int RefundCostType { get; set; }
        public int SendMethod { get; set; }
        public int Users_ID_Creator { get; set; }
    }
}
