/*
 * Checks that the And extension joins expression predicates into one lambda that an IQueryable can
 * filter with. The joined lambda keeps the first lambda's parameter throughout.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using SMSPanel.Common.Enums;
using SMSPanel.Common.Extensions;
using SMSPanel.Domain.Models;
using Xunit;

namespace SMSPanel.Tests
{
    /// <summary>
    /// The predicate And that EFTariffPriceRepository.CheckDuplicate builds its query with.
    /// </summary>
    public class PredicateAndTests
    {
        [Fact]
        public void JoinedPredicateFiltersOnOneParameterWithoutInvoke()
        {
            // Only ID 1 passes all three parts. ID 2 has a line, ID 3 has a refund cost type, and
            // ID 4 has another tariff.
            var prices = new[]
            {
                new TariffPrice { ID = 1, Tariffs_ID = 5, SMSRoutes_ID = 1, SMSLines_ID = null, RefundCostType = null },
                new TariffPrice { ID = 2, Tariffs_ID = 5, SMSRoutes_ID = 1, SMSLines_ID = 7, RefundCostType = null },
                new TariffPrice { ID = 3, Tariffs_ID = 5, SMSRoutes_ID = 1, SMSLines_ID = null, RefundCostType = TariffPriceRefundCostType.Credit },
                new TariffPrice { ID = 4, Tariffs_ID = 6, SMSRoutes_ID = 1, SMSLines_ID = null, RefundCostType = null },
            }.AsQueryable();

            Expression<Func<TariffPrice, bool>> predicate = x => x.ID != 9 && x.Tariffs_ID == 5 && x.SMSRoutes_ID == 1;
            predicate = predicate.And(y => y.SMSLines_ID == null);
            predicate = predicate.And(z => z.RefundCostType == null);

            Assert.Equal(new[] { 1 }, prices.Where(predicate).Select(x => x.ID).ToArray());
            // These string checks show that y and z were replaced by the first parameter inside
            // the body, not wrapped in an Invoke call. The joined lambda therefore stays a
            // single-parameter expression.
            Assert.DoesNotContain("Invoke", predicate.ToString());
            Assert.DoesNotContain("y.", predicate.Body.ToString());
            Assert.DoesNotContain("z.", predicate.Body.ToString());
        }
    }
}
