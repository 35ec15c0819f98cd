/*
 * Manages line tariff prices. It lists one tariff's prices, fetches the price list that applies to
 * a user, checks a price row against others, and asks procedures for one line's price or whether a
 * user has a matching price. LINQ queries run on context.LineTariffPrices. The per-user lookups go
 * through procedures that return rows or output parameters, which are read after the call.
 */
using SMSPanel.Common.Enums;
using SMSPanel.Domain.Abstract;
using SMSPanel.Domain.Enums;
using SMSPanel.Domain.Helpers;
using SMSPanel.Domain.Models;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Data.SqlClient;
using System.Linq;

namespace SMSPanel.Domain.Concrete
{
    public class EFLineTariffPriceRepository : EFRepository<LineTariffPrice>, ILineTariffPriceRepository
    {
        public EFLineTariffPriceRepository(ISmsPanelContext smsPanelContext) : base(smsPanelContext)
        {
        }

        public IEnumerable<LineTariffPrice> List(int tariffId)
        {
            // Returns a deferred query, newest ID first. It runs only when enumerated, so the
            // caller must enumerate it while the context is alive.
            return context.LineTariffPrices.Where(x => x.LineTariffs_ID == tariffId).OrderByDescending(x => x.ID);
        }

        public IEnumerable<LineTariffPriceList> GetUserLineTariffPrices(int userId)
        {
            SqlParameter paramUserId = new SqlParameter
            {
                ParameterName = "userId",
                Value = userId
            };

            // The rows are read into a list first, so the sort by NumberOfDigits, largest first,
            // happens in memory.
            return context.Database.SqlQuery<LineTariffPriceList>("dbo.uspLineTariffs_GetPriceList @userId", paramUserId)
                .ToList().OrderByDescending(x => x.NumberOfDigits);
        }

        public bool CheckDuplicateTariffPrice(int id, int lineTariffId, int smsRoute, RequestLineType lineType, int numberOfDigits)
        {
            // Returns true when no row with a different ID has the same tariff, route, line type
            // and digit count. Passing a row's own ID lets an edit keep its values, and an ID that
            // no row has is checked against every row.
            return !context.LineTariffPrices.Any(x => x.ID != id && x.LineTariffs_ID == lineTariffId &&
                                                      x.SMSRoutes_ID == smsRoute && x.LineType == lineType &&
                                                      x.NumberOfDigits == numberOfDigits);
        }

        public int? GetLinePrice(int userId, int numberOfDigits, int smsRoute, RequestLineType lineType)
        {
            SqlParameter paramUserId = new SqlParameter
            {
                ParameterName = "userId",
                Value = userId
            };
            SqlParameter paramNumberOfDigits = new SqlParameter
            {
                ParameterName = "numberOfDigits",
                Value = numberOfDigits
            };
            SqlParameter paramSmsRoute = new SqlParameter
            {
                ParameterName = "smsRoute",
                Value = smsRoute
            };
            SqlParameter paramLineType = new SqlParameter
            {
                ParameterName = "lineType",
                Value = lineType
            };
            // With Value 0, SqlClient infers an int type, so after the call SqlValue is an
            // SqlInt32. The null check below relies on that.
            SqlParameter paramPrice = new SqlParameter
            {
                ParameterName = "price",
                Value = 0,
                Direction = ParameterDirection.Output
            };
            // The command text puts smsRoute before lineType and numberOfDigits. That text, not
            // the order of the array, decides which procedure argument each value fills.
            context.Database.ExecuteSqlCommand(TransactionalBehavior.DoNotEnsureTransaction, "dbo.uspLineTariffPrices_GetLinePrice @userId, @smsRoute, @lineType, @numberOfDigits, @price out", paramUserId, paramSmsRoute, paramLineType, paramNumberOfDigits, paramPrice);

            // A NULL price maps to null here, so callers can tell "no price" apart from a price of
            // 0. Any other value is unboxed as an int.
            if (((System.Data.SqlTypes.SqlInt32)paramPrice.SqlValue).IsNull)
            {
                return null;
            }

            return (int)paramPrice.Value;
        }

        public bool UserHasLineTariffPrice(int userId, SMSRoutes smsRoute, RequestLineType lineType, RequestLineCustomType lineCustomType, int numberOfDigits)
        {
            SqlParameter paramUserId = new SqlParameter
            {
                ParameterName = "userId",
                Value = userId
            };
            // Enum values such as smsRoute, lineType and lineCustomType are sent as their
            // underlying integers.
            SqlParameter paramSmsRoute = new SqlParameter
            {
                ParameterName = "smsRoute",
                Value = smsRoute
            };
            SqlParameter paramLineType = new SqlParameter
            {
                ParameterName = "lineType",
                Value = lineType
            };
            SqlParameter paramLineCustomType = new SqlParameter
            {
                ParameterName = "lineCustomType",
                Value = lineCustomType
            };
            SqlParameter paramNumberOfDigits = new SqlParameter
            {
                ParameterName = "numberOfDigits",
                Value = numberOfDigits
            };

            SqlParameter paramResult = new SqlParameter
            {
                ParameterName = "result",
                Value = false,
                Direction = ParameterDirection.Output
            };
            context.Database.ExecuteSqlCommand(TransactionalBehavior.DoNotEnsureTransaction, "dbo.uspLineTariffPrices_UserHasLineTariffPrice @userId, @smsRoute, @lineType, @lineCustomType, @numberOfDigits, @result out", paramUserId, paramSmsRoute, paramLineType, paramLineCustomType, paramNumberOfDigits, paramResult);

            // The cast throws if the procedure leaves @result NULL.
            return (bool)paramResult.Value;
        }
    }
}
