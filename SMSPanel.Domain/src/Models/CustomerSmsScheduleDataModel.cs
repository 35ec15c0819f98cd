/*
 * Carries a scheduled message's category, text, cycle length in minutes, route, decimal tariff and
 * optional repeat flag.
 */
namespace SMSPanel.Domain.Models
{
    public class CustomerSmsScheduleDataModel
    {
        public int Id { get; set; }
        public int CustomerCategory_Id { get; set; }
        public string Content { get; set; }
        public int Send_TimeCycle_OnMinute { get; set; }
        public int SmsRouteId { get; set; }
        public decimal TariffRange { get; set; }
        public bool? RepeatInTimeCycle { get; set; }
    }
}
