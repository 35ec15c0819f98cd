/*
 * Holds recipient counts, costs and a tariff unit price for a set of numbers as plain public
 * fields, with two computed totals.
 */
namespace SMSPanel.Domain.Helpers
{
    public class NumbersInfo
    {
        public decimal Cost;

        public decimal CostWithRepitive;

        public decimal CostTelecomBlackList;

        public int FinalTelecomBlackList;

        public int False;

        public int MciCount;

        public int MtnCount;

        public int RightelCount;

        public int Repetitive;

        public int Total;

        public int True;

        public int InBlackList;

        public int Final;

        public int FinalWithRepitive;

        public decimal TariffUnitPrice;

        /// <summary>
        /// Both totals add the telecom blacklist cost to a base cost. For example, Cost 100 plus
        /// CostTelecomBlackList 20 gives 120.
        /// </summary>
        public decimal TotalCost { get { return this.Cost + this.CostTelecomBlackList; } }
        public decimal TotalCostWithRepitive { get { return this.CostWithRepitive + this.CostTelecomBlackList; } }
    }
}
