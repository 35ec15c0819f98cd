using System;
using System.Collections.Generic;
using SMSPanel.Common.Enums;
using SMSPanel.Domain.Abstract;
using SMSPanel.Domain.Entities;
using SMSPanel.Domain.Models;
using SMSPanel.Service.Concrete;
using Xunit;

namespace SMSPanel.Tests
{
    /// <summary>
    /// Pricing of a send in SmsInOutBoxService (SmsInOutBoxService.CostsAndNumberChecks.cs): route from the sender
    /// line, language and pages from the text, operator counts from the numbers; the tariff comes
    /// from the repositories, stood in for here.
    /// </summary>
    public class SendCostTests
    {
        private SMSRoutes _route;
        private SMSLang _lang;

        private SmsInOutBoxService Service()
        {
            // Base price 10 (6 for Latin text) with Irancell ratio 1.2 and Rightel ratio 1.5; tariff
            // unit price 8, so the profit per page is 40 / 8 = 5.
            var prices = Fake<ITariffPriceRepository>.With(new Dictionary<string, Func<object[], object>>
            {
                ["GetSmsPrice"] = a => { _route = (SMSRoutes)a[1]; _lang = (SMSLang)a[2]; a[4] = 1.2m; a[5] = 1.5m; return _lang == SMSLang.FA ? 10m : 6m; }
            });
            var blackList = Fake<ISpecialListRepository>.With(new Dictionary<string, Func<object[], object>>
            {
                ["GetUserNumbers"] = a => "9351111111"
            });
            var lines = Fake<ISMSLineRepository>.With(new Dictionary<string, Func<object[], object>> { ["IsServiceLine"] = a => false });
            var users = Fake<IUserRepository>.With(new Dictionary<string, Func<object[], object>>
            {
                ["GetUserTariffUnitPrice"] = a => 8m
            });
            return new SmsInOutBoxService(null, null, null, users, null, null, prices, null, blackList, lines, null, null, null, null);
        }

        [Fact]
        public void CostPerOperatorIsBasePlusProfitTimesPages()
        {
            var cost = Service().GetSendSmsCost(new User { ID = 1 }, "100012345", new string('س', 71));

            Assert.Equal(SMSRoutes.Rahyab, _route);
            Assert.Equal(SMSLang.FA, _lang);
            // The comment's example: base 10, profit 5, 2 pages give 30; Irancell (12 + 5) * 2 = 34.
            Assert.Equal(30m, cost.HamrahAvalCost);
            Assert.Equal(34m, cost.IrancellCost);
            Assert.Equal(40m, cost.RightelCost);
        }

        [Fact]
        public void RecipientCheckCountsScreensAndPricesTheFinalNumbers()
        {
            var info = new BulkSmsInfo { From = "100012345", SMSContent = "Hi" };
            var numbers = new[] { "+989121234567", "09121234567", "09351111111", "0800", "", "09011234567" };

            Service().CheckNumbers(new User { ID = 1 }, numbers, info, false);

            var n = info.numbersInfo;
            Assert.Equal(new[] { 5, 1, 1, 3, 1, 2, 1, 0 }, new[] { n.Total, n.Repetitive, n.False, n.True, n.InBlackList, n.Final, n.MciCount, n.RightelCount });
            // Rahyab is in NeedToOffWordRoutes (App.config), so the opt-out footer makes the text
            // Persian: one Hamrah Aval number at 15 and one Irancell number at 17.
            Assert.Equal(SMSLang.FA, _lang);
            Assert.Equal(32m, n.TotalCost);
            Assert.Equal(8m, n.TariffUnitPrice);
        }

        [Fact]
        public void GroupCostMultipliesEachOperatorCountByItsPrice()
        {
            // A repeated number counts each time; a number of no operator is not priced.
            var numbers = new[] { "09351234567", "09011234567", "09351234567", "09121234567", "+989191234567", "0800" };

            var total = Service().GetGroupSendSmsCost(new User { ID = 1 }, "100012345", numbers, new string('س', 71));

            // SmsInOutBoxService.CostsAndNumberChecks.cs: "3 Irancell numbers at 34, 2 Hamrah Aval at 30 and 0 Rightel
            // give 3*34 + 2*30 = 162".
            Assert.Equal(162m, total);
        }
    }
}
