/*
 * Reads and maintains tariffs grouped by tariff category. Category lookups and the min/max ID
 * helpers use LINQ on context.Tariffs, while user-specific lists, price generation, reset and
 * invalid-tariff checks go to stored procedures. GetUserTariffList resolves the user's category
 * through their product data and then reuses GetListByCatId. The procedure calls that change data
 * report success through an output parameter read after execution.
 */
using System.Collections.Generic;
using System.Linq;
using SMSPanel.Domain.Abstract;
using SMSPanel.Domain.Models;
using System.Data.SqlClient;
using System.Data;
using System.Data.Entity;

namespace SMSPanel.Domain.Concrete
{
    public class EFTariffRepository : EFRepository<Tariff>, ITariffRepository
    {
        public EFTariffRepository(ISmsPanelContext smsPanelContext)
            : base(smsPanelContext)
        {
        }

        public IEnumerable<Tariff> GetListByCatId(int catId)
        {
            return context.Tariffs.Where(x => x.TariffCategories_ID == catId);
        }

        /// <summary>
        /// Highest tariff ID in the category, or 0 when it has none, e.g. IDs 12, 15 and 20 give
        /// 20; Any and Max run as two separate queries.
        /// </summary>
        public int GetLastRecord(int catId)
        {
            var tariff = context.Tariffs
                .AsNoTracking()
                .Where(x => x.TariffCategories_ID == catId);

            return tariff.Any() ? tariff.Max(x => x.ID) : 0;
        }

        /// <summary>
        /// Lowest tariff ID in the category, or 0 when it is empty; with IDs 12, 15 and 20 it
        /// returns 12.
        /// </summary>
        public int GetFirstRecord(int catId)
        {
            var tariff = context.Tariffs
                .AsNoTracking()
                .Where(x => x.TariffCategories_ID == catId);

            return tariff.Any() ? tariff.Min(x => x.ID) : 0;
        }

        /// <summary>
        /// The tariffs of the user's tariff category.
        /// </summary>
        public IEnumerable<Tariff> GetUserTariffList(int userId)
        {
            // An unknown user gives the default catId 0, so the list is filtered on category 0
            // instead of failing.
            var catId = context.Users.Where(x => x.ID == userId).Select(x => x.ProductData.Tariff.TariffCategories_ID).FirstOrDefault();
            return GetListByCatId(catId);
        }

        public IEnumerable<UserChargeTariffList> GetListByUserId(int userId)
        {
            var userIdParameter = new SqlParameter
            {
                ParameterName = "userId",
                Value = userId
            };

            // Deferred: the procedure runs when the result is enumerated, and the rows are not
            // tracked by the context.
            return context.Database.SqlQuery<UserChargeTariffList>(
                        "dbo.uspTariffs_GetListByUserId @userId"
                        , userIdParameter
            );
        }

        public bool AutoGeneratePrices(int userId, int tariffId)
        {
            var userIdParameter = new SqlParameter
            {
                ParameterName = "userId",
                Value = userId
            };

            var tariffIdParameter = new SqlParameter
            {
                ParameterName = "tariffId",
                Value = tariffId
            };

            var resultParameter = new SqlParameter
            {
                ParameterName = "result",
                Value = false,
                Direction = ParameterDirection.Output
            };

            context.Database.ExecuteSqlCommand(
                        TransactionalBehavior.DoNotEnsureTransaction
                        , "dbo.uspTariffs_AutoGeneratePrices @userId, @tariffId, @result out"
                        , userIdParameter
                        , tariffIdParameter
                        , resultParameter
            );

            return (bool)resultParameter.Value;
        }

        public bool Reset(int id, int userId)
        {
            var userIdParameter = new SqlParameter
            {
                ParameterName = "userId",
                Value = userId
            };

            var tariffIdParameter = new SqlParameter
            {
                ParameterName = "tariffId",
                Value = id
            };

            var resultParameter = new SqlParameter
            {
                ParameterName = "result",
                Value = false,
                Direction = ParameterDirection.Output
            };

            context.Database.ExecuteSqlCommand(
                        TransactionalBehavior.DoNotEnsureTransaction
                        , "dbo.uspTariffs_Reset @userId, @tariffId, @result out"
                        , userIdParameter
                        , tariffIdParameter
                        , resultParameter
            );

            return (bool)resultParameter.Value;
        }

        /// <summary>
        /// Deferred query; rows come from dbo.uspTariffs_GetUserInvaildTariffs each time the result
        /// is enumerated.
        /// </summary>
        public IEnumerable<UserInvaildTariffs> GetUserInvaildTariffs(int userId)
        {
            var userIdParameter = new SqlParameter
            {
                ParameterName = "userId",
                Value = userId
            };

            return context.Database.SqlQuery<UserInvaildTariffs>("dbo.uspTariffs_GetUserInvaildTariffs @userId", userIdParameter);
        }
    }
}
