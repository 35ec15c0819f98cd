using SMSPanel.Domain.Enums;

namespace SMSPanel.Domain.Models
{
    /// <summary>
    /// One recipient of a sent message and the carrier's reference for it. It is a value type:
    /// callers fill the elements of a new RefItem[] in place, without constructing them.
    /// The delivery fields carry the state last stored for the recipient, one per carrier.
    /// </summary>
    public struct RefItem
    {
        public string Number { get; set; }
        public string RefId { get; set; }
        public RpgSmsDelivery Rpg5000Delivery { get; set; }
        public MagfaSMSDelivery MagfaDelivery { get; set; }
        public AsanakSmsDelivery AsanakSmsDelivery { get; set; }
        public CandooSmsDelivery CandooSmsDelivery { get; set; }
        public SimCardSmsDelivery SimCardDelivery { get; set; }
    }
}
