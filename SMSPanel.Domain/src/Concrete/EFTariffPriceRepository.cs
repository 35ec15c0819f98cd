/*
 * Looks up and maintains SMS tariff prices, mostly by calling stored procedures through the shared
 * context's Database. The list methods map procedure rows onto TariffPriceList or similar shapes,
 * while GetSmsPrice builds on GetTariffPrice to pick a per-language price and the Irancell and
 * Rightel ratios for a user, route and line. CheckDuplicate is the only query built with LINQ,
 * composing an expression that EF translates to SQL. The Apply methods run procedures keyed by a
 * start user or tariff price ID and return nothing.
 */
using System.Collections.Generic;
using SMSPanel.Domain.Abstract;
using SMSPanel.Domain.Models;
using System.Data.SqlClient;
using System;
using System.Data.Entity;
using SMSPanel.Common;
using System.Linq;
using SMSPanel.Common.Enums;
using System.Linq.Expressions;
using SMSPanel.Common.Extensions;
using SMSPanel.Domain.Entities;

namespace SMSPanel.Domain.Concrete
{
    public class EFTariffPriceRepository : EFRepository<TariffPrice>, ITariffPriceRepository
    {

        public EFTariffPriceRepository(ISmsPanelContext smsPanelContext) 
            : base(smsPanelContext)
        {
        }

        /// <summary>
        /// SqlQuery is deferred: the procedure runs each time the result is enumerated, and the
        /// rows are plain objects not tracked by the context.
        /// </summary>
        public IEnumerable<TariffPriceList> ListTariffPrice(int tariffId)
        {
            var tariffIdParameter = new SqlParameter
            {
                ParameterName = "tariffId",
                Value = tariffId
            };

            return context.Database.SqlQuery<TariffPriceList>(
                "dbo.uspTariffPrices_List @tariffId"
                , tariffIdParameter
            );
        }

        public IEnumerable<TariffPriceList> UserTariffPriceListForDisplay(int userId)
        {
            var userIdParameter = new SqlParameter
            {
                ParameterName = "userId",
                Value = userId
            };

            return context.Database.SqlQuery<TariffPriceList>(
                "dbo.uspTariffPrices_GetUserTariffPriceListForDisplay @userId"
                , userIdParameter
            );
        }

        /// <summary>
        /// Same shape and parameter as UserTariffPriceListForDisplay but calls a different
        /// procedure, so the two can return different rows for one user.
        /// </summary>
        public IEnumerable<TariffPriceList> UserTariffPriceList(int userId)
        {
            var userIdParameter = new SqlParameter
            {
                ParameterName = "userId",
                Value = userId
            };

            return context.Database.SqlQuery<TariffPriceList>(
                "dbo.uspTariffPrices_GetUserTariffPriceList @userId"
                , userIdParameter
            );
        }

        /// <summary>
        /// Resolves the user's tariff row for the route and line, then returns its Fa or En price
        /// and sets both ratio outputs from that same row.
        /// </summary>
        public decimal GetSmsPrice(User user, SMSRoutes smsRoute, SMSLang smsLang, string smsLineNumber, out decimal irancellRatio, out decimal rightelRatio)
        {
            try
            {
                // Adsl sends are priced with the Raygan route's tariff row.
                if (smsRoute == SMSRoutes.Adsl)
                    smsRoute = SMSRoutes.Raygan;

                var tariffPrice = GetTariffPrice(user.ID, smsRoute, smsLineNumber);
                // No matching row means no tariff is active for this route; the message names the
                // route through its description.
                if (tariffPrice == null)
                    throw new TariffNotDeterminedException("کاربر محترم تعرفه پیامک اپراتور " + smsRoute.GetDescription() + " برای شما فعال نشده است، لطفا با پشتیبانی تماس بگیرید");

                irancellRatio = tariffPrice.IrancellRatio;
                rightelRatio = tariffPrice.RightelRatio;

                // The ratios are already assigned before this switch, but a language other than Fa
                // or En throws, so callers get no price.
                switch (smsLang)
                {
                    case SMSLang.Fa:
                        return tariffPrice.Fa;
                    case SMSLang.En:
                        return tariffPrice.En;
                    default:
                        throw new TariffNotDeterminedException("قیمت پیامک در تعرفه مشخص نیست");
                }

            }
            catch (Exception ex)
            {
                // Every failure, including the TariffNotDeterminedException raised above and any
                // database error, is rethrown as a SystemException holding CommonHelper's message
                // for ex; the original exception is not attached as an inner exception.
                throw new SystemException(CommonHelper.GetExceptionErrorMessage(ex));
            }
        }

        /// <summary>
        /// Calls dbo.uspTariffPrices_GetByUserRouteLine with the route's numeric value from
        /// GetValue; returns null when the procedure yields no row.
        /// </summary>
        public UserTariffPriceInfo GetTariffPrice(int userId, SMSRoutes smsRoute, string smsLineNumber)
        {
            var userIdParameter = new SqlParameter
            {
                ParameterName = "userId",
                Value = userId
            };

            var smsRouteId = new SqlParameter
            {
                ParameterName = "smsRouteId",
                Value = smsRoute.GetValue()
            };

            // Null and empty line numbers both go as DBNull, so "" and null select the same
            // tariff.
            var smsLineNumberParameter = new SqlParameter
            {
                ParameterName = "smsLineNumber",
                Value = !string.IsNullOrEmpty(smsLineNumber) ? (object)smsLineNumber : System.DBNull.Value
            };

            // SingleOrDefault throws if the procedure returns more than one row, so it must yield
            // at most one match per user, route and line.
            return context.Database.SqlQuery<UserTariffPriceInfo>(
                "dbo.uspTariffPrices_GetByUserRouteLine @userId, @smsRouteId, @smsLineNumber"
                , userIdParameter
                , smsRouteId
                , smsLineNumberParameter
            ).SingleOrDefault();
        }

        /// <summary>
        /// True when another price row (ID other than id) in the same tariff and route already has
        /// the same line and refund cost type; pass the edited row's ID so it is not counted
        /// against itself.
        /// </summary>
        public bool CheckDuplicate(int id, int tariffId, int smsRouteId,  int? smsLineId, TariffPriceRefundCostType? refundCostType)
        {
            Expression<Func<TariffPrice, bool>> predicate = x =>
                x.ID != id
                && x.Tariffs_ID == tariffId
                && x.SMSRoutes_ID == smsRouteId;

            if (smsLineId != null)
                predicate = predicate.And(x => x.SMSLines_ID == smsLineId);
            else
                predicate = predicate.And(x => x.SMSLines_ID == null);

            if (refundCostType == null)
                predicate = predicate.And(x => x.RefundCostType == null);
            else
                predicate = predicate.And(x => x.RefundCostType == (TariffPriceRefundCostType?)refundCostType);

            // Any sends the combined predicate to the database as a single query.
            return context.TariffPrices.Any(predicate);
        }

        /// <summary>
        /// FirstOrDefault takes the first row the procedure returns, and null when it returns none.
        /// </summary>
        public TariffRateForOperators GetTariffRateForOperators(int userId)
        {
            var userIdParameter = new SqlParameter
            {
                ParameterName = "userId",
                Value = userId
            };

            return context.Database.SqlQuery<TariffRateForOperators>(
                "dbo.uspTariffPrices_GetTariffRateForOperators @userId"
                , userIdParameter
            ).FirstOrDefault();
        }

        public void ApplyTariffIncChangeToSubUsers(int id)
        {
            var idParameter = new SqlParameter
            {
                ParameterName = "startUserId",
                Value = id
            };

            context.Database.ExecuteSqlCommand(
                TransactionalBehavior.DoNotEnsureTransaction
                , "dbo.uspNotifyForRepaireAllInvalidTariffs @startUserId"
                , idParameter
            );
        }

        /// <summary>
        /// Passes a tariff price ID to dbo.uspTariffPrices_RepareInvalidRateForSubUsers; it
        /// executes at once and the affected-row count is discarded.
        /// </summary>
        public void ApplyRateToSubUsers(int id)
        {
            var tariffPriceIdParameter = new SqlParameter
            {
                ParameterName = "tariffPriceId",
                Value = id
            };

            context.Database.ExecuteSqlCommand(
                TransactionalBehavior.DoNotEnsureTransaction
                , "dbo.uspTariffPrices_RepareInvalidRateForSubUsers @tariffPriceId"
                , tariffPriceIdParameter
            );
        }

        /// <summary>
        /// Deferred like the other SqlQuery calls; rows come from
        /// dbo.uspTariffPrices_GetOperatorsRatioForClacFinalSmsCount_New for the user.
        /// </summary>
        public IEnumerable<OperatorsUserRatio> GetOperatorsWithClacSmsCountForCharge(int userId)
        {
            var userIdParameter = new SqlParameter
            {
                ParameterName = "userId",
                Value = userId
            };

            return context.Database.SqlQuery<OperatorsUserRatio>(
                "dbo.uspTariffPrices_GetOperatorsRatioForClacFinalSmsCount_New @userId"
                , userIdParameter
            ); 
        }

    }
}
