namespace SMSPanel.Domain.Helpers
{
    /// <summary>
    /// One recipient's status from Helper.GetRpg5000SmsStatus: the RPG return id asked, the
    /// recipient, and the RpgSmsDelivery value to store.
    /// </summary>
    public class Rpg5000SmsStatus
    {
        public string RefId { get; set; }

        public string Number { get; set; }

        public int DeliveryStatus { get; set; }
    }
}
