/*
 * Checks that each of NumbersInfo's two totals adds the blacklist cost to its own base cost.
 */
using SMSPanel.Domain.Helpers;
using Xunit;

namespace SMSPanel.Tests
{
    public class NumbersInfoTests
    {
        [Fact]
        public void TotalsAddTheBlacklistCostToBothBaseCosts()
        {
            var info = new NumbersInfo { Cost = 100, CostWithRepitive = 120, CostTelecomBlackList = 30 };

            // 100 + 30 gives 130, and 120 + 30 gives 150.
            Assert.Equal(130m, info.TotalCost);
            Assert.Equal(150m, info.TotalCostWithRepitive);
        }
    }
}
