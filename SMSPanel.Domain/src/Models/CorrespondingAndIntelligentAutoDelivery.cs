/*
 * Carries a row that names an entity by type and id, with its total count of numbers, a SIM card
 * device sender value and the id of the creating user.
 */
using SMSPanel.Domain.Enums;

namespace SMSPanel.Domain.Models
{
    public class CorrespondingAndIntelligentAutoDelivery
    {
        public EntityType EntityType { get; set; }
        public int EntityId { get; set; }
        public int TotalNumbersCount { get; set; }
        public int SimCardDeviceSender { get; set; }
        public int Users_ID_Creator { get; set; }
    }
}
