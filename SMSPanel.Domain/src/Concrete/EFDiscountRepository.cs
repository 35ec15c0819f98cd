/*
 * Manages discount codes through one Entity Framework context. Lookups, existence checks, saves
 * and deletes use the Discount DbSet with LINQ. Percent calculation, checking a code for a user,
 * paging, route mappings, gift-credit balances and monitoring call stored procedures with
 * SqlParameters. Their results come back either as result sets mapped to model classes or as
 * output parameters read after the command runs. Where a decimal is expected, a database null
 * becomes 0. Code-based lookups trim the incoming code before comparing.
 */
using SMSPanel.Common;
using SMSPanel.Common.Enums;
using SMSPanel.Common.Extensions;
using SMSPanel.Domain.Abstract;
using SMSPanel.Domain.Models;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace SMSPanel.Domain.Concrete
{
    public class EFDiscountRepository : IDiscountRepository
    {
        /// <summary>
        /// Held as the concrete context type because the constructor casts the injected interface
        /// to it; any other implementation of ISmsPanelContext makes that cast throw
        /// InvalidCastException.
        /// </summary>
        private readonly SmsPanelContext _context;
        /// <summary>
        /// The Discount set is taken from the context once and reused by the LINQ-based methods
        /// below.
        /// </summary>
        private readonly System.Data.Entity.DbSet<Discount> _discounts;
        public EFDiscountRepository(ISmsPanelContext smsPanelContext)
        {
            this._context = (SmsPanelContext)smsPanelContext;
            _discounts = _context.Set<Discount>();
        }

        public Discount GetDiscount(int discountId)
        {
            // Returns null when no discount has this Id.
            var find = _discounts.FirstOrDefault(x => x.Id == discountId);
            return find;
        }

        public Discount GetDiscount(string code, UsageDiscountCodeBasedOnPaymentType paymentType)
        {
            code = code.Trim();
            // Like DiscountExists and GetDiscountId, a code stored as Both matches either payment
            // type.
            var find = _discounts.FirstOrDefault(x => x.Code == code && (x.UsageBasedOnPaymentType == paymentType || x.UsageBasedOnPaymentType == UsageDiscountCodeBasedOnPaymentType.Both));
            return find;
        }

        public bool SaveOrUpdate(Discount discount)
        {
            // Checks the database for the Id first: an unknown Id is added as a new row, and a
            // known one is attached as Modified so every property is written back.
            if (!this._discounts.Any(x => x.Id == discount.Id))
            {
                this._discounts.Add(discount);
            }
            else
            {
                this._context.Entry(discount).State = System.Data.Entity.EntityState.Modified;
            }

            // Reports true only when SaveChanges affected at least one row.
            return _context.SaveChanges() > 0;
        }

        public void Delete(int discountId)
        {
            // Find looks in the context's tracked entities before querying; when nothing matches,
            // SaveChanges still runs but has nothing to write.
            var discount = this._discounts.Find(discountId);
            if (discount != null)
            {
                this._discounts.Remove(discount);
            }
            _context.SaveChanges();
        }

        public decimal GetDiscountPercent(int paymentId, UsageDiscountCodeBasedOnPaymentType paymentType, string discountCode)
        {
            var paymentIdSqlParameter = new SqlParameter { ParameterName = "paymentId", Value = paymentId };
            var paymentTypeSqlParameter = new SqlParameter { ParameterName = "paymentType", Value = paymentType.GetValue() };
            var discountCodeSqlParameter = new SqlParameter { ParameterName = "discountCode", Value = discountCode };
            // Output parameter typed decimal(5,3), so the procedure can return a percent such as
            // 12.500; it is read only after ExecuteSqlCommand returns.
            var percentSqlParameter = new SqlParameter { ParameterName = "percent", Value = 0, DbType = DbType.Decimal, Precision = 5, Scale = 3, Direction = ParameterDirection.Output };
            // DoNotEnsureTransaction stops Entity Framework from wrapping this procedure call in a
            // transaction of its own.
            this._context.Database.ExecuteSqlCommand(System.Data.Entity.TransactionalBehavior.DoNotEnsureTransaction, "dbo.uspDiscount_GetPercent @paymentId,@paymentType, @discountCode, @percent out", paymentIdSqlParameter, paymentTypeSqlParameter, discountCodeSqlParameter, percentSqlParameter);
            return Convert.ToDecimal(percentSqlParameter.Value);
        }

        public decimal GetDiscountPercent(int userId, UsageDiscountCodeBasedOnPaymentType paymentType, string discountCode, decimal payAmount, out string errorMessge, out string usableRoutes)
        {
            // SqlClient accepts parameter names with or without the leading @, so this name binds
            // the same way as the others.
            SqlParameter userIdSqlParameter = new SqlParameter { ParameterName = "@userId", Value = userId };

            SqlParameter paymentTypeSqlParameter = new SqlParameter { ParameterName = "paymentType", Value = paymentType.GetValue() };
            SqlParameter discountCodeSqlParameter = new SqlParameter { ParameterName = "discountCode", Value = discountCode };
            SqlParameter payAmountSqlParameter = new SqlParameter { ParameterName = "amount", DbType = DbType.Decimal, Precision = 18, Scale = 0, Value = payAmount };
            SqlParameter percentSqlParameter = new SqlParameter { ParameterName = "percent", Value = 0, DbType = DbType.Decimal, Precision = 5, Scale = 3, Direction = System.Data.ParameterDirection.Output };

            // The Size values cap how much text comes back: at most 100 characters of error
            // message here and 500 characters of route list below.
            SqlParameter messageSqlParameter = new SqlParameter { ParameterName = "errorMessage", Direction = System.Data.ParameterDirection.Output, SqlDbType = System.Data.SqlDbType.NVarChar, Size = 100, Value = string.Empty };
            SqlParameter usableRoutesSqlParameter = new SqlParameter { ParameterName = "usableRoutes", Direction = System.Data.ParameterDirection.Output, SqlDbType = System.Data.SqlDbType.NVarChar, Size = 500, Value = string.Empty }; ;
            this._context.Database.ExecuteSqlCommand(
                System.Data.Entity.TransactionalBehavior.DoNotEnsureTransaction,
                "dbo.uspDiscount_ValidGiftCodForUser  @userId,@paymentType, @discountCode, @amount, @percent out, @errorMessage out, @usableRoutes out",
                userIdSqlParameter,
                paymentTypeSqlParameter,
                discountCodeSqlParameter,
                payAmountSqlParameter,
                percentSqlParameter, messageSqlParameter, usableRoutesSqlParameter);

            // Both text outputs are read only after the procedure has run, and are handed back
            // through the out parameters next to the returned percent.
            errorMessge = (string)messageSqlParameter.Value;
            usableRoutes = (string)usableRoutesSqlParameter.Value;

            return Convert.ToDecimal(percentSqlParameter.Value);
        }

        public bool ExpireUseOnlyOnceTimesDiscountCode(int paymentId)
        {
            var paymentIdSqlParameter = new SqlParameter { ParameterName = "paymentId", Value = paymentId };
            // Starting with a bool value makes the output parameter a bit, which is cast back to
            // bool after the call.
            var returnValueSqlParameter = new SqlParameter { ParameterName = "result", Value = false, Direction = ParameterDirection.Output };
            this._context.Database.ExecuteSqlCommand(System.Data.Entity.TransactionalBehavior.DoNotEnsureTransaction, "dbo.uspDiscount_ExpireUseOnlyOnceTimesByPaymentId @paymentId, @result out", paymentIdSqlParameter, returnValueSqlParameter);
            return (bool)returnValueSqlParameter.Value;
        }

        public bool DiscountExists(int discountId)
        {
            // Counts matching rows on the server and reports true when there is at least one.
            var discountCountByCode = this._discounts.Count(x => x.Id == discountId);
            return discountCountByCode > 0;
        }

        public bool DiscountExists(string code, UsageDiscountCodeBasedOnPaymentType paymentType)
        {
            code = code.Trim();
            var discountCountByCode = this._discounts.Count(x => x.Code == code && (x.UsageBasedOnPaymentType == paymentType || x.UsageBasedOnPaymentType == UsageDiscountCodeBasedOnPaymentType.Both));
            return discountCountByCode > 0;
        }

        public (IEnumerable<DiscountInformationModel>,int) GetAllDiscount(string query, int pageNumber, int pageSize,int parentId)
        {
            // A null search text is sent as an empty string.
            var queryParameter = new SqlParameter { ParameterName = "query", Value = query ?? string.Empty };
            var pageNumberParameter = new SqlParameter { ParameterName = "pageNumber", Value = pageNumber };
            var pageSizeParameter = new SqlParameter { ParameterName = "pageSize", Value = pageSize };
            var parentIdParameter = new SqlParameter { ParameterName = "parentId", Value = parentId };
            var totalItemsCountSqlParameter = new SqlParameter { ParameterName = "totalItemsCount", Value = 0, Direction = ParameterDirection.Output };

            // ToList reads the whole result set first; SqlClient fills output parameters only
            // after the reader is finished, so totalItemsCount can be read only after this line.
            var discounts=this._context.Database.SqlQuery<DiscountInformationModel>("dbo.uspDiscount_GetAll @query, @pageNumber, @pageSize, @parentId, @totalItemsCount out", queryParameter, pageNumberParameter,pageSizeParameter,parentIdParameter, totalItemsCountSqlParameter).ToList();
            var totalItemsCount = (int)totalItemsCountSqlParameter.Value;

            // Returns the requested page of rows and the total number of matching items, which
            // callers can use to work out the page count.
            return (discounts, totalItemsCount);
        }

        public bool UpdateDiscountRouteMapping(int discountId, List<int> routeIds)
       {
            try
            {
                // Builds a one-column table of ints to pass as a table-valued parameter; the
                // column layout has to match IntegerArrayTableType on the server. An empty list
                // sends an empty table.
                DataTable dt = new DataTable();
                dt.Columns.Add("Id", typeof(int));
                foreach (var id in routeIds)
                {
                    dt.Rows.Add(id);
                }
         
                var smsRouteIdSqlParameter = new SqlParameter { ParameterName = "smsRouteIds", TypeName="IntegerArrayTableType",Value = dt };
                var discountIdSqlParameter = new SqlParameter { ParameterName = "discountId", Value = discountId };
                var returnSqlParameter = new SqlParameter { ParameterName = "insertResult", Value = false, Direction = ParameterDirection.Output };


                // No TransactionalBehavior is passed here, so Entity Framework's default applies
                // and the procedure call runs inside a transaction.
                this._context.Database.ExecuteSqlCommand("dbo.uspDiscountRouteMapping_Insert @smsRouteIds, @discountId, @insertResult out", smsRouteIdSqlParameter, discountIdSqlParameter,returnSqlParameter);
                return (bool)returnSqlParameter.Value;
            }
            catch (Exception)
            {
                throw;
            }
        }

        public int GetDiscountId(string code, UsageDiscountCodeBasedOnPaymentType paymentType)
        {
            try
            {
                code = code.Trim();

                // When no code matches, FirstOrDefault yields null and reading Id throws; the
                // catch below turns that, or any database error, into -1.
                var discont = this._context.Discounts.FirstOrDefault(s => s.Code == code && (s.UsageBasedOnPaymentType == paymentType || s.UsageBasedOnPaymentType == UsageDiscountCodeBasedOnPaymentType.Both));
                return discont.Id;
            }
            catch (Exception)
            {
                return -1;
            }
        }

        public string GetGiftCreditCodeUsedByUser(int paymentId)
        {
            try
            {
                var paymentIdParameter = new SqlParameter { ParameterName = "paymentId", Value = paymentId };
                // Joins the payment to its discount and returns that discount's code; the Payments
                // table is read with NOLOCK.
                string query = "select d.Code from Payments p with(nolock) inner join Discount d on d.Id = p.DiscountId where p.ID = @paymentId";
                // Returns null when the payment has no row or no matching discount; an empty
                // string comes back only from the catch below, after the error is logged.
                return this._context.Database.SqlQuery<string>(query, paymentIdParameter).FirstOrDefault();
            }
            catch (Exception)
            {
                QuickLog.Log("GetGiftCreditCodeUsedByUser_Error");
                return string.Empty;
            }
        }

        public (bool, decimal) HasUserGiftCreditAccordingToSMSRouteForSendingSMS(int userId, SMSRoutes smsRoute)
        {
            var userIdParameter = new SqlParameter { ParameterName = "userId", Value = userId };
            var smsRouteIdParameter = new SqlParameter { ParameterName = "smsRouteId", Value = smsRoute.GetValue() };
            var userHasGiftCreditSqlParameter = new SqlParameter { ParameterName = "userHasGiftCredit", Direction = ParameterDirection.Output, Value = false };

            // Output typed decimal(19,4) and starting as DBNull, so a null left by the procedure
            // can be told apart from a real zero balance.
            var userGiftCreditSqlParameter = new SqlParameter { ParameterName = "userGiftCredit", Direction = ParameterDirection.Output, SqlDbType = SqlDbType.Decimal, Value = DBNull.Value, Precision = 19, Scale = 4 };
            

            this._context.Database.ExecuteSqlCommand(
                "dbo.uspGiftCreditTransactions_GetUserGiftCredit  @userId, @smsRouteId, @userHasGiftCredit out, @userGiftCredit out ",
                userIdParameter,
                smsRouteIdParameter,
                userHasGiftCreditSqlParameter,userGiftCreditSqlParameter);

            decimal userGiftCredit = 0;
            // A null credit becomes 0, so the second tuple item is always a number. For example, a
            // null output with a false flag returns (false, 0).
            if (userGiftCreditSqlParameter.Value != System.DBNull.Value)
            {
                userGiftCredit = (decimal)userGiftCreditSqlParameter.Value;
            }

            return ((bool)userHasGiftCreditSqlParameter.Value, userGiftCredit);
        }

        public bool InsertIntoDiscountHistory(int paymentId,int discountId,decimal amount)
        {
            // The timestamp is the web server's local time from DateTime.Now, not a time taken on
            // the database server.
            SqlParameter createDateTimeparm = new SqlParameter("@createDateTime", System.Data.SqlDbType.DateTime)
            {
                Value = DateTime.Now
            };
           
            SqlParameter payAmountSqlParameter = new SqlParameter("@amount", System.Data.SqlDbType.Decimal)
            {
                Value = amount
            };

            SqlParameter discountIdSqlParameter = new SqlParameter("@discountId", System.Data.SqlDbType.Int)
            {
                Value = discountId
            };

            SqlParameter paymentIdSqlParameter = new SqlParameter("@paymentId", System.Data.SqlDbType.Int)
            {
                Value = paymentId
            };

            // The INSERT has no column list, so the four values must follow the table's column
            // order: discount, payment, time, amount.
            string sql = "insert into DiscountHistory values(@discountId, @paymentId, @createDateTime, @amount)";
            
           

            // True when the insert affected at least one row.
            if (this._context.Database.ExecuteSqlCommand(sql, discountIdSqlParameter, paymentIdSqlParameter, createDateTimeparm, payAmountSqlParameter) > 0)
            {
                return true;
            }

            return false;
        }

        public IEnumerable<GiftCreditCodeModel> GetGiftCreditList(int userId, int routeId, out decimal giftCreditPerRouteId)
        {
            var userIdParameter = new SqlParameter { ParameterName = "userId", Value = userId };
            var routeIdParameter = new SqlParameter { ParameterName = "routeId", Value = routeId};
            var userGiftCreditSqlParameter = new SqlParameter { ParameterName = "giftCreditPerRouteId", Direction = ParameterDirection.Output, SqlDbType = SqlDbType.Decimal, Value = DBNull.Value, Precision = 19, Scale = 4 };

            // Materialised with ToList before the output parameter is read, because SqlClient sets
            // output values only once the result set has been fully consumed.
            List<GiftCreditCodeModel> ss = this._context.Database.SqlQuery<GiftCreditCodeModel>("dbo.uspGiftCredit_GetGiftCreditList  @userId, @routeId,  @giftCreditPerRouteId out ",
                userIdParameter, routeIdParameter, userGiftCreditSqlParameter).ToList();


            // The per-route credit defaults to 0 and keeps that value when the procedure returns
            // null.
            giftCreditPerRouteId = 0;
            if (userGiftCreditSqlParameter.Value != System.DBNull.Value)
            {
                giftCreditPerRouteId = (decimal)userGiftCreditSqlParameter.Value;
            }

            return ss;

        }

        public IEnumerable<GiftCodeMonitoringInfoModel> GetMonitoringInfoList(int pageNumber, int parentId, int pageSize, DateTime startDate, DateTime endDate)
        {
            var pageNumberParameter = new SqlParameter { ParameterName = "pageNumber", Value = pageNumber };
            var pageSizeParameter = new SqlParameter { ParameterName = "pageSize", Value = pageSize };
            var parentIdParameter = new SqlParameter { ParameterName = "parentId", Value = parentId };
            var startDateParameter = new SqlParameter
            { ParameterName = "startDate", Value = startDate, SqlDbType=SqlDbType.DateTime };
            var endDateParameter = new SqlParameter
            { ParameterName = "endDate", Value = endDate,SqlDbType = SqlDbType.DateTime };


            // Values bind by position in the EXEC text, so pageSize comes before pageNumber here
            // even though the method signature lists them the other way round.
            var ss=  this._context.Database.SqlQuery<GiftCodeMonitoringInfoModel>("dbo.uspDiscount_GetMonitoringInformation @pageSize, @pageNumber, @startDate, @endDate, @parentId",
                pageSizeParameter,pageNumberParameter,startDateParameter,endDateParameter,parentIdParameter).ToList();

            return ss;

        }

        public IEnumerable<string> GetUsersThatUsesGiftCode(int discountId)
        {
            var discountIdParameter = new SqlParameter { ParameterName = "discountId", Value = discountId };

            // Each row of the procedure's single-column result becomes one string in the list.
            var ss = this._context.Database.SqlQuery<string>("uspDiscount_GetUsersThatUsesGiftCredit @discountId",discountIdParameter).ToList();

            return ss;
        }

        public DiscountInformationModel GetDiscountInformation(int discountId)
        {
            var discountIdParameter = new SqlParameter { ParameterName = "discountId", Value = discountId };

             // Returns null when the procedure returns no row for this discount.
             return this._context.Database.SqlQuery<DiscountInformationModel>("dbo.uspDiscount_GetDiscountCodeInformation @discountId ", discountIdParameter).FirstOrDefault();

        }

        public void RemoveDiscountRouteMappingInformation(int discountId)
        {

            var discountIdParameter = new SqlParameter { ParameterName = "@discountId", Value = discountId };
            // Deletes every route mapping row for this discount; when there are none, no rows are
            // affected and nothing else happens.
            string query = "delete from dbo.DiscountRouteMapping where DiscountId =@discountId ";
             this._context.Database.ExecuteSqlCommand(query, discountIdParameter);

        }
    }
}
