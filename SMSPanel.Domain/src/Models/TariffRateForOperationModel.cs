/*
 * Holds view models for per-operator pricing. TariffRateForOperators carries Farsi and English
 * rates for MCI and MTN under six suffixes (1000, 3000, 5000, FixedLine, SimCard, Rpg5000), giving
 * twelve values per operator. TariffRateForOperatorList pairs a route number with one rate and a
 * description. CalcChargeByOperatorsList holds titled message counts, and OperatorsUserRatio holds
 * titled rates.
 */
namespace SMSPanel.Domain.Models
{
    public class TariffRateForOperators
    {
        //MCI
        public decimal MciFa1000 { get; set; }
        public decimal MciEn1000 { get; set; }

        public decimal MciFa3000 { get; set; }
        public decimal MciEn3000 { get; set; }
        public decimal MciFa5000 { get; set; }
        public decimal MciEn5000 { get; set; }

        public decimal MciFaFixedLine { get; set; }
        public decimal MciEnFixedLine { get; set; }

        public decimal MciFaSimCard { get; set; }
        public decimal MciEnSimCard { get; set; }

        public decimal MciFaRpg5000 { get; set; }
        public decimal MciEnRpg5000 { get; set; }

        // MTN
        public decimal MtnFa1000 { get; set; }
        public decimal MtnEn1000 { get; set; }

        public decimal MtnFa3000 { get; set; }
        public decimal MtnEn3000 { get; set; }

        public decimal MtnFa5000 { get; set; }
        public decimal MtnEn5000 { get; set; }

        public decimal MtnFaFixedLine { get; set; }
        public decimal MtnEnFixedLine { get; set; }

        public decimal MtnFaSimCard { get; set; }
        public decimal MtnEnSimCard { get; set; }

        public decimal MtnFaRpg5000 { get; set; }
        public decimal MtnEnRpg5000 { get; set; }
    }

    public class TariffRateForOperatorList
    {
        public int RouteNumber { get; set; }
        public decimal Rate { get; set; }
        public string Description { get; set; }
    }

    /// <summary>
    /// Six int counters, one for each pairing of the three operators with Farsi or English.
    /// </summary>
    public class CalcChargeByOperatorsList
    {
        public string Title { get; set; }
        public int  MciFaCount { get; set; }
        public int MtnFaCount { get; set; }
        public int RightFaCount { get; set; }
        public int MciEnCount { get; set; }
        public int MtnlEnCount { get; set; }
        public int RightelEnCount { get; set; }
    }
    
    /// <summary>
    /// FarsiRate and EnglishRate sit beside the Irancell and Rightel ratios, matching the four
    /// factors in UserTariffPriceInfo.
    /// </summary>
    public class OperatorsUserRatio
    {
        public string Title { get; set; }
        public decimal FarsiRate { get; set; }
        public decimal EnglishRate { get; set; }
        public decimal IrancellRatio { get; set; }
        public decimal RightelRatio { get; set; }
    }
}
