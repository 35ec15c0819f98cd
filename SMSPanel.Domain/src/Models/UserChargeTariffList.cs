/*
 * Flat list row for a tariff tier: its title, price band and unit price.
 */
namespace SMSPanel.Domain.Models
{
   public class UserChargeTariffList
    {
        public int ID { get; set; }
        public string Title { get; set; }
        public int FromPrice { get; set; }
        public int ToPrice { get; set; }
        public int UnitPrice { get; set; }
    }
}
