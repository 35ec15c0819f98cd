/*
 * Tariff storage with per-category and per-user lists, first and last record lookups, automatic
 * price generation and reset.
 */
using System.Collections.Generic;
using SMSPanel.Domain.Models;

namespace SMSPanel.Domain.Abstract
{
    public interface ITariffRepository : IRepository<Tariff>
    {
        IEnumerable<Tariff> GetListByCatId(int catId);

        /// <summary>
        /// Last and first record lookups both return an int for a category id.
        /// </summary>
        int GetLastRecord(int catId);

        int GetFirstRecord(int catId);

        IEnumerable<Tariff> GetUserTariffList(int userId);

        IEnumerable<UserChargeTariffList> GetListByUserId(int userId);

        IEnumerable<UserInvaildTariffs> GetUserInvaildTariffs(int userId);

        bool AutoGeneratePrices(int userId, int tariffId);

        bool Reset(int id, int userId);
    }
}
