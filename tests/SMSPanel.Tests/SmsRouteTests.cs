using SMSPanel.Common;
using SMSPanel.Common.Enums;
using SMSPanel.Common.Extensions;
using Xunit;

namespace SMSPanel.Tests
{
    /// <summary>
    /// Route of a sender line (CommonHelper.GetSmsRoute), as the refund and delivery-report paths
    /// choose a carrier and name it in their logs.
    /// </summary>
    public class SmsRouteTests
    {
        [Theory]
        [InlineData("100012345", SMSRoutes.Rahyab)]
        [InlineData("۱۰۰۰۱۲۳۴۵", SMSRoutes.Rahyab)]
        [InlineData("300012345", SMSRoutes.Magfa)]
        [InlineData("30003190", SMSRoutes.My30003190)]   // its Display name is the line number
        [InlineData("500021234", SMSRoutes.SLS)]
        [InlineData("500051234", SMSRoutes.SLS)]
        [InlineData("500011234", SMSRoutes.Rpg5000)]
        [InlineData("500041234", SMSRoutes.Armaghan)]     // longest prefix wins over 5000
        [InlineData("99981234", SMSRoutes.ArianTell)]
        [InlineData("02112345678", SMSRoutes.Iran)]
        [InlineData("simcard", SMSRoutes.SimCard)]
        [InlineData(" TemporarySimCard ", SMSRoutes.TemporarySimCard)]
        [InlineData("None", SMSRoutes.None)]
        [InlineData("20001234", SMSRoutes.None)]
        [InlineData("", SMSRoutes.None)]
        public void RouteComesFromLineNameOrLongestPrefix(string line, SMSRoutes expected)
        {
            Assert.Equal(expected, CommonHelper.GetSmsRoute(line));
        }

        [Theory]
        [InlineData("100012345", SMSRoutes.Rahyab1Voice)]
        [InlineData("300012345", SMSRoutes.Magfa1)]
        [InlineData("500021234", SMSRoutes.SLS1)]
        [InlineData("SimCard", SMSRoutes.Simcard1)]
        [InlineData("500011234", SMSRoutes.RPG5000)]
        [InlineData("99981234", SMSRoutes.ArianTell1)]
        [InlineData("500041234", SMSRoutes.Armaghan1)]
        public void ResultHandlerCaseMatchesTheRouteOfTheLine(string line, SMSRoutes caseLabel)
        {
            // A many-to-many send carries its line's carrier route; SmsInOutBoxService.UpdateResults picks the
            // result handler by these case labels.
            Assert.Equal(caseLabel, CommonHelper.GetSmsRoute(line));
        }

        [Fact]
        public void RouteNameInDeliveryLogIsTheFirstDeclaredSpelling()
        {
            // SmsInOutBoxService logs CommonHelper.GetSmsRoute(from).GetDescription().
            Assert.Equal("SLS", CommonHelper.GetSmsRoute("500021234").GetDescription());
            Assert.Equal("Rpg5000", CommonHelper.GetSmsRoute("500091234").GetDescription());
            Assert.Equal("None", CommonHelper.GetSmsRoute(null).GetDescription());
        }
    }
}
