/*
 * Pins down how a mobile number's operator is read. The Domain SendSmsCostInfo matches the raw
 * prefix. The Service SendSmsCostInfo and CommonHelper.GetOperatorType normalise the number first.
 * NumberComparer compares by number alone, so the operator plays no part in equality.
 */
using System.Linq;
using SMSPanel.Common;
using SMSPanel.Common.Enums;
using SMSPanel.Domain.Models;
using Xunit;

namespace SMSPanel.Tests
{
    /// <summary>
    /// Operator of a mobile number by prefix, as the Domain and Service SendSmsCostInfo price each
    /// recipient and NumberComparer drops repeats (per-operator counts: SendCostTests).
    /// </summary>
    public class OperatorRulesTests
    {
        /// <summary>
        /// Prefixes 0912 and 0990 take the Hamrah Aval price 100, 0921 the Rightel 300, and 0935
        /// and 0941 the Irancell 200. Anything unmatched, such as 0950 or the +98 form, also gets
        /// 200.
        /// </summary>
        [Theory]
        [InlineData("09121234567", 100)]
        [InlineData("09901234567", 100)]
        [InlineData("09211234567", 300)]
        [InlineData("09351234567", 200)]
        [InlineData("09411234567", 200)]
        [InlineData("+989121234567", 200)] // GetOpertorCost does not normalise: unknown, Irancell price
        [InlineData("09501234567", 200)]
        public void CostIsPickedByOperatorWithIrancellAsFallback(string mobile, int expected)
        {
            var cost = new SendSmsCostInfo { HamrahAvalCost = 100, IrancellCost = 200, RightelCost = 300 };

            Assert.Equal(expected, cost.GetOpertorCost(mobile));
        }

        /// <summary>
        /// +989121234567 becomes a Hamrah Aval number at 100, and the bare 9211234567 a Rightel one
        /// at 300. The short 0800 still falls to 200.
        /// </summary>
        [Theory]
        [InlineData("+989121234567", 100)]
        [InlineData("9211234567", 300)]
        [InlineData("0800", 200)]
        public void ServiceCostNormalisesTheNumberFirst(string mobile, int expected)
        {
            var cost = new SMSPanel.Service.Concrete.SendSmsCostInfo { HamrahAvalCost = 100, IrancellCost = 200, RightelCost = 300 };

            Assert.Equal(expected, cost.GetOpertorCost(mobile));
        }

        /// <summary>
        /// The +98, 0098, bare-9 and Persian-digit forms all resolve. A ten-digit 0912 number, the
        /// 0923 prefix and null all give Unknown.
        /// </summary>
        [Theory]
        [InlineData("+989121234567", OperatorType.Mci)]
        [InlineData("00989361234567", OperatorType.Mtn)]
        [InlineData("9221234567", OperatorType.Rightel)]
        [InlineData("۰۹۳۰۱۲۳۴۵۶۷", OperatorType.Mtn)]
        [InlineData("0912123456", OperatorType.Unknown)]
        [InlineData("09231234567", OperatorType.Unknown)]
        [InlineData(null, OperatorType.Unknown)]
        public void OperatorTypeNormalisesTheNumberFirst(string mobile, OperatorType expected)
        {
            Assert.Equal(expected, CommonHelper.GetOperatorType(mobile));
        }

        [Fact]
        public void NumbersAreDistinctByNumberWhateverTheOperator()
        {
            // The first two entries share a number but differ in operator. LINQ Distinct keeps the
            // first of equal items, so the Unknown copy is dropped.
            var numbers = new[]
            {
                new NumberWithMobileOperator { Number = "09121234567", MobileOperator = OperatorType.Mci },
                new NumberWithMobileOperator { Number = "09121234567", MobileOperator = OperatorType.Unknown },
                new NumberWithMobileOperator { Number = "09351234567", MobileOperator = OperatorType.Mtn },
            };

            Assert.Equal(new[] { "09121234567", "09351234567" }, numbers.Distinct(new SMSPanel.Service.Concrete.NumberComparer()).Select(x => x.Number).ToArray());
        }
    }
}
