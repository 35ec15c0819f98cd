/*
 * Checks OperatorSendReport's counts: sent minus refunded over both languages per operator, with
 * the total summing the operators.
 */
using SMSPanel.Domain.Models;
using Xunit;

namespace SMSPanel.Tests
{
    public class OperatorSendReportTests
    {
        [Fact]
        public void TotalCountIsSentLessRefundedAcrossOperatorsAndLanguages()
        {
            var report = new OperatorSendReport
            {
                MciFaSentCount = 100, MciFaRefundCount = 10, MciEnSentCount = 50, MciEnRefundCount = 5,
                MtnFaSentCount = 200, MtnFaRefundCount = 20
            };

            // Mci gives (100 - 10) + (50 - 5) = 135, Mtn gives 200 - 20 = 180, and the total is
            // 315.
            Assert.Equal(135, report.MciCount);
            Assert.Equal(180, report.MtnCount);
            Assert.Equal(315, report.TotalCount);
        }
    }
}
