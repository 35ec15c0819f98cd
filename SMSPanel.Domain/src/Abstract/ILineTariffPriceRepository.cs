/*
 * Extends the generic repository for line tariff prices with listings per tariff and per user, a
 * duplicate check, a price lookup and a per-user availability check.
 */
using System.Collections.Generic;
using SMSPanel.Domain.Models;
using SMSPanel.Domain.Enums;

namespace SMSPanel.Domain.Abstract
{
    public interface ILineTariffPriceRepository : IRepository<LineTariffPrice>
    {
        /// <summary>
        /// لیست قیمت های تعرفه خطوط اختصاصی پایه
        /// </summary>
        /// <param name="tariffId"></param>
        /// <returns></returns>
        IEnumerable<LineTariffPrice> List(int tariffId);
        IEnumerable<LineTariffPriceList> GetUserLineTariffPrices(int userId);
        /// <summary>
        /// Takes the record's own id together with the tariff, route, line type and digit count.
        /// </summary>
        bool CheckDuplicateTariffPrice(int id, int lineTariffId, int smsRoute, RequestLineType lineType,
           int numberOfDigits);
        /// <summary>
        /// The price comes back as a nullable int, so callers must handle null as well as a value.
        /// </summary>
        int? GetLinePrice(int userId, int numberOfDigits, int smsRout, RequestLineType lineType);
        /// <summary>
        /// Takes route, line type, custom line type and digit count to decide whether the user has
        /// a matching price.
        /// </summary>
        bool UserHasLineTariffPrice(int userId, Common.Enums.SMSRoutes smsRoute, RequestLineType lineType, RequestLineCustomType lineCustomType, int numberOfDigits);
    }
}
