namespace SMSPanel.Service.Models
{
    /// <summary>
    /// Five tiers, each with its own full ZallazoTariffs set.
    /// </summary>
    public class ZallazoTariffWebserviceModel
    {
        public ZallazoTariffs Base { get; set; }
        public ZallazoTariffs Special { get; set; }
        public ZallazoTariffs Commercial { get; set; }
        public ZallazoTariffs Gold { get; set; }
        public ZallazoTariffs Reseller { get; set; }
    }
}
