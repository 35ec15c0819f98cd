/*
 * Handles purchased service SMS lines. A stored procedure checks whether a line number is already
 * taken, LINQ queries on PurchaseServiceSmsLines find a user's paid purchase, and a second
 * procedure returns one page of lines along with the total row count. Values from the procedures
 * come back through output parameters, which are read only after each call completes.
 */
using SMSPanel.Domain.Abstract;
using SMSPanel.Domain.Enums;
using SMSPanel.Domain.Models;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Data.SqlClient;
using System.Linq;

namespace SMSPanel.Domain.Concrete
{
    public class EFPurchaseServiceSmsLineRepository : EFRepository<PurchaseServiceSmsLine>, IPurchaseServiceSmsLineRepository
    {
        public EFPurchaseServiceSmsLineRepository(ISmsPanelContext smsPanelContext)
            : base(smsPanelContext)
        {
        }

        /// <summary>
        /// The duplicate test runs inside the procedure, which sets the output parameter that
        /// becomes the return value.
        /// </summary>
        public bool CheckDuplicateNumber(string lineNumber)
        {
            var _lineNumber = new SqlParameter
            {
                ParameterName = "lineNumber",
                Value = lineNumber
            };

            var _result = new SqlParameter
            {
                ParameterName = "result",
                Value = false,
                Direction = ParameterDirection.Output
            };

            context.Database.ExecuteSqlCommand(TransactionalBehavior.DoNotEnsureTransaction, "dbo.uspPurchaseServiceSmsLines_CheckDuplicateLineNumber @lineNumber, @result out",
                _lineNumber, _result);

            return (bool)_result.Value;
        }

        /// <summary>
        /// Counts only lines the user created whose payment status is Paid; unpaid purchases do not
        /// make this true.
        /// </summary>
        public bool HasServiceSmsLine(int userId)
        {
            return context.PurchaseServiceSmsLines.Any(x => x.Users_ID_Creator == userId && x.PaymentStatus == PurchaseServiceSmsLinePaymentStatus.Paid);
        }

        public PurchaseServiceSmsLine GetByUserId(int userId)
        {
            // Uses the same Paid filter as HasServiceSmsLine and returns null when the user has no
            // paid line.
            return context.PurchaseServiceSmsLines.FirstOrDefault(x => x.Users_ID_Creator == userId && x.PaymentStatus == PurchaseServiceSmsLinePaymentStatus.Paid);
        }

        /// <summary>
        /// Filtering by userId, parentUserId and lineNumber, and paging by pageNumber and pageSize,
        /// all happen in the procedure. totalRecordsCount receives the procedure's count through
        /// the output parameter.
        /// </summary>
        public IEnumerable<PurchaseServiceSmsLineList> List(int userId, int parentUserId, string lineNumber, int pageNumber, int pageSize, out int totalRecordsCount)
        {
            var _userId = new SqlParameter
            {
                ParameterName = "userId",
                Value = userId
            };

            var _parentUserId = new SqlParameter
            {
                ParameterName = "parentUserId",
                Value = parentUserId
            };

            var _lineNumber = new SqlParameter
            {
                ParameterName = "lineNumber",
                Value = lineNumber
            };

            var _pageNumber = new SqlParameter
            {
                ParameterName = "pageNumber",
                Value = pageNumber
            };

            var _pageSize = new SqlParameter
            {
                ParameterName = "pageSize",
                Value = pageSize
            };

            var _totalRecordsCount = new SqlParameter
            {
                ParameterName = "totalRecordsCount",
                Value = 0,
                Direction = ParameterDirection.Output
            };

            // ToList must complete before the output value is read, because SQL Server fills
            // output parameters only once the result set has been fully consumed.
            List<PurchaseServiceSmsLineList> result = context.Database.SqlQuery<PurchaseServiceSmsLineList>(
                "dbo.uspPurchaseServiceSmsLines_List @userId, @parentUserId, @lineNumber, @pageNumber, @pageSize, @totalRecordsCount out",
                _userId, _parentUserId, _lineNumber, _pageNumber, _pageSize, _totalRecordsCount).ToList();

            totalRecordsCount = (int)_totalRecordsCount.Value;
            return result;
        }
    }
}
