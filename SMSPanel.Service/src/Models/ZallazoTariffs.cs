/*
 * Holds five decimal tariff values, one for each named provider.
 */
namespace SMSPanel.Service.Models
{
    public class ZallazoTariffs
    {
        public decimal Rahyab { get; set; }
        public decimal Sls { get; set; }
        public decimal Asanak { get; set; }
        public decimal Magfa { get; set; }
        public decimal Rpg { get; set; }
    } 
}
