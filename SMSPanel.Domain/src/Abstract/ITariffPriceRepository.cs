/*
 * Declares tariff price storage plus lookups that resolve a per-message price for a user, route,
 * language and line. It also pushes rate changes from a price record down to sub-users.
 */
using System.Collections.Generic;
using SMSPanel.Common.Enums;
using SMSPanel.Domain.Models;

namespace SMSPanel.Domain.Abstract
{
    public interface ITariffPriceRepository : IRepository<TariffPrice>
    {
        IEnumerable<TariffPriceList> ListTariffPrice(int tariffId);

        IEnumerable<TariffPriceList> UserTariffPriceListForDisplay(int userId);

        IEnumerable<TariffPriceList> UserTariffPriceList(int userId);

        /// <summary>
        /// Returns the price and, through two out parameters, the Irancell and Rightel ratios, so a
        /// single call yields all three values.
        /// </summary>
        decimal GetSmsPrice(User user, SMSRoutes smsRoute, SMSLang smsLang, string smsLineNumber,
            out decimal irancellRatio,
            out decimal rightelRatio);

        UserTariffPriceInfo GetTariffPrice(int userId, SMSRoutes smsRoute, string smsLineNumber);

        /// <summary>
        /// smsLineId and refundCostType are nullable, so a duplicate check can be made without a
        /// line or refund cost type.
        /// </summary>
        bool CheckDuplicate(int id, int tariffId, int smsRouteId, int? smsLineId,
            TariffPriceRefundCostType? refundCostType);

        TariffRateForOperators GetTariffRateForOperators(int userId);

        void ApplyRateToSubUsers(int id);
        void ApplyTariffIncChangeToSubUsers(int id);

        IEnumerable<OperatorsUserRatio> GetOperatorsWithClacSmsCountForCharge(int userId);

    }
}
