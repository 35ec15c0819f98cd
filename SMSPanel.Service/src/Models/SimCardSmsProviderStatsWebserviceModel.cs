/*
 * Pairs a SimCardSmsProvider value with an integer count; plain data with no logic.
 */
using SMSPanel.Domain.Enums;

namespace SMSPanel.Service.Models
{
    public class SimCardSmsProviderStatsWebserviceModel
    {
        public SimCardSmsProvider SimCardSmsProvider { get; set; }
        public int Count { get; set; }
    }
}
