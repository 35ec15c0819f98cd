/*
 * Supports listing and validating secretaries. List pages and filters through a stored procedure
 * that also reports the total row count through an output parameter. CheckDuplicateTitle compares
 * titles within one creator in LINQ, and CheckDuplicateReceiver leaves its receiver-line rule to a
 * stored procedure and returns that procedure's flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using SMSPanel.Domain.Abstract;
using SMSPanel.Domain.Models;
using SMSPanel.Domain.Helpers;
using System.Data.SqlClient;
using System.Data;
using System.Data.Entity;

namespace SMSPanel.Domain.Concrete
{
    public class EFSecretaryRepository : EFRepository<Secretary>, ISecretaryRepository
    {
        public EFSecretaryRepository(ISmsPanelContext smsPanelContext) : base(smsPanelContext)
        {

        }
        public IEnumerable<SecretaryList> List(int userId, int pageNumber, int pageSize, string query, out int totalRecordsCount)
        {
            // A null or empty query becomes "", so the procedure always receives a non-null search
            // string. The text is lowercased after invalid characters are removed.
            query = !string.IsNullOrEmpty(query) ? Helper.RemoveInvalidChar(query) : "";
            query = query.ToLower();

            var userIdSqlParameter = new SqlParameter
            {
                ParameterName = "userId",
                Value = userId
            };

            var pageNumberSqlParameter = new SqlParameter
            {
                ParameterName = "pageNumber",
                Value = pageNumber
            };

            var pageSizeSqlParameter = new SqlParameter
            {
                ParameterName = "pageSize",
                Value = pageSize
            };


            var querySqlParameter = new SqlParameter
            {
                ParameterName = "query",
                Value = query
            };

            var totalRecordsCountSqlParameter = new SqlParameter
            {
                ParameterName = "totalRecordsCount",
                Value = 0,
                Direction = ParameterDirection.Output
            };

            // ToList runs the query to the end before the output is read. SqlClient sets
            // totalRecordsCount only after all result rows have been consumed, so reading it
            // earlier would return the starting value 0.
            var secretaries = context.Database.SqlQuery<SecretaryList>("dbo.uspSecretaries_List @userId, @pageNumber, @pageSize, @query, @totalRecordsCount out", userIdSqlParameter,
                pageNumberSqlParameter, pageSizeSqlParameter, querySqlParameter, totalRecordsCountSqlParameter).ToList();

            totalRecordsCount = (int)totalRecordsCountSqlParameter.Value;

            return secretaries;
        }
        public bool CheckDuplicateTitle(int id, int userId, string title)
        {
            // Skips the row with the given ID, so saving an existing secretary under its own title
            // is not counted as a duplicate.
            return context.Secretaries.Any(x => x.ID != id && x.Title == title && x.Users_ID_Creator == userId);
        }
        public bool CheckDuplicateReceiver(int id, int userId, int? rceiverId, bool isActive)
        {
            var secretaryIdSqlParameter = new SqlParameter
            {
                ParameterName = "secretaryId",
                Value = id
            };

            var userIdSqlParameter = new SqlParameter
            {
                ParameterName = "userId",
                Value = userId
            };

            // A null receiver is sent as DBNull. SqlDbType is set explicitly because DBNull alone
            // gives the parameter no type.
            var receiverLineIdSqlParameter = new SqlParameter
            {
                ParameterName = "receiverLineId",
                SqlDbType = System.Data.SqlDbType.Int,
                Value = (object)rceiverId ?? System.DBNull.Value
            };

            var isActiveSqlParameter = new SqlParameter
            {
                ParameterName = "isActive",
                Value = isActive
            };

            var resultSqlParameter = new SqlParameter
            {
                ParameterName = "result",
                Value = false,
                Direction = System.Data.ParameterDirection.Output
            };

            // How isActive and a null receiver line affect the duplicate check is decided inside
            // the procedure. This method only returns its output flag.
            context.Database.ExecuteSqlCommand(TransactionalBehavior.DoNotEnsureTransaction, @"dbo.uspSecretaries_CheckDuplicateReceiver @secretaryId, @userId, @receiverLineId, @isActive, @result out", secretaryIdSqlParameter, userIdSqlParameter, receiverLineIdSqlParameter, isActiveSqlParameter, resultSqlParameter);

            return (bool)resultSqlParameter.Value;
        }
    }
}
