/*
 * Extends the generic repository for line tariffs with a paged listing whose total comes through
 * an out parameter. It also gives per-user tariffs and head numbers, and generates prices for one
 * tariff, returning a flag.
 */
using System.Collections.Generic;
using System.Data.SqlTypes;
using SMSPanel.Domain.Enums;
using SMSPanel.Domain.Models;

namespace SMSPanel.Domain.Abstract
{
    public interface ILineTariffRepository : IRepository<LineTariff>
    {
        IEnumerable<LineTariffList> List(int userId, int pageNumber, int pageSize, string query,
            out int totalRecordsCount);

        IEnumerable<LineTariffList> GetUserLineTariffs(int userId);

        IEnumerable<LineHeadNumber> GetLineHeadNumbers(int userId);
        bool AutoGeneratePrices(int userId, int lineTariffId);
    }
}
