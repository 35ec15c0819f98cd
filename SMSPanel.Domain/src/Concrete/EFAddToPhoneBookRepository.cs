/*
 * Repository for AddToPhoneBook records built on the generic EFRepository base and its shared
 * context. Listing, the receiver duplicate check, group assignment and group lookup each call a
 * dbo.uspAddToPhoneBooks_* stored procedure through named SqlParameters. The scalar answers come
 * back in output parameters. Only the title check runs as a LINQ query against the AddToPhoneBooks
 * set.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using SMSPanel.Domain.Models;
using SMSPanel.Domain.Abstract;
using System.Data;
using System.Data.Entity;
using SMSPanel.Domain.Helpers;

namespace SMSPanel.Domain.Concrete
{
    public class EFAddToPhoneBookRepository : EFRepository<AddToPhoneBook>, IAddToPhoneBookRepository
    {
        public EFAddToPhoneBookRepository(ISmsPanelContext smsPanelContext)
            : base(smsPanelContext)
        {
        }
        /// <summary>
        /// Returns one page of rows from the list procedure and the total match count through
        /// totalRecordsCount. A null or empty query becomes an empty string, and any other query
        /// first goes through Helper.RemoveInvalidChar. In both cases the text is lowercased before
        /// it is sent.
        /// </summary>
        public IEnumerable<AddToPhoneBookList> List(int userId, int pageNumber, int pageSize, string query, out int totalRecordsCount)
        {
            query = !string.IsNullOrEmpty(query) ? Helper.RemoveInvalidChar(query) : "";
            query = query.ToLower();
            SqlParameter sqlUserId = new SqlParameter() {ParameterName = "userId", Value = userId };
            SqlParameter sqlPageNumber = new SqlParameter() {ParameterName = "pageNumber", Value = pageNumber };
            SqlParameter sqlPageSize = new SqlParameter() {ParameterName = "pageSize", Value = pageSize };
            SqlParameter sqlQuery = new SqlParameter() {ParameterName = "query", Value = query };
            SqlParameter sqlTotalRecordsCount = new SqlParameter() {ParameterName = "totalRecordsCount", Value = 0, Direction = ParameterDirection.Output };
            // ToList runs the procedure and reads every row before the output parameter is read.
            // SQL Server fills output parameters only after the result set has been consumed, so
            // reading it any earlier would still show the initial 0.
            List<AddToPhoneBookList> result = context.Database.SqlQuery<AddToPhoneBookList>("dbo.uspAddToPhoneBooks_List @userId, @pageNumber, @pageSize, @query, @totalRecordsCount out", sqlUserId, sqlPageNumber, sqlPageSize, sqlQuery, sqlTotalRecordsCount).ToList();
            // The cast assumes the procedure assigns an integer to this parameter.
            totalRecordsCount = (int)sqlTotalRecordsCount.Value;
            return result;
        }

        /// <summary>
        /// Rows whose ID equals id are excluded, so a record being edited does not match itself;
        /// for a new record, pass an id that no row has. The filter runs in SQL, so whether titles
        /// match regardless of case depends on the column collation.
        /// </summary>
        public bool CheckDuplicateTitle(int id, int userId, string title)
        {
            return context.AddToPhoneBooks.Any(x => x.ID != id && x.Title == title && x.Users_ID_Creator == userId);
        }

        public bool CheckDuplicateReceiver(int id, int userId, int? rceiverId, bool isActive)
        {
            SqlParameter sqlAddToPhoneBookId = new SqlParameter() {ParameterName = "addToPhoneBookId", Value = id };
            SqlParameter sqlUserId = new SqlParameter() {ParameterName = "userId", Value = userId };
            // A null receiver is sent as DBNull with the type fixed to Int, because ADO.NET cannot
            // infer a SQL type from DBNull alone.
            SqlParameter sqlReceiverLineId = new SqlParameter() {ParameterName = "receiverLineId", SqlDbType = SqlDbType.Int, Value = rceiverId ?? (object)System.DBNull.Value };
            SqlParameter sqlIsActive = new SqlParameter() {ParameterName = "isActive", Value = isActive };
            SqlParameter sqlOutput = new SqlParameter() {ParameterName = "result", Value = false, Direction = ParameterDirection.Output };
            // DoNotEnsureTransaction stops EF from wrapping this call in a transaction of its own.
            // The answer comes back in the result output parameter.
            context.Database.ExecuteSqlCommand(TransactionalBehavior.DoNotEnsureTransaction, "dbo.uspAddToPhoneBooks_CheckDuplicateReceiver @addToPhoneBookId, @userId, @receiverLineId, @isActive, @result out", sqlAddToPhoneBookId, sqlUserId, sqlReceiverLineId, sqlIsActive, sqlOutput);
            return (bool)sqlOutput.Value;
        }

        public bool ApplyPhoneBookGroups(int id, string addToPhoneBookGroupIds, bool isEditMode)
        {
            SqlParameter sqlAddToPhoneBookId = new SqlParameter() {ParameterName = "addToPhoneBookId", Value = id };
            // All group ids travel in one string, in whatever format the procedure parses.
            SqlParameter sqlPhoneBookGroupIds = new SqlParameter() {ParameterName = "phoneBookGroupIds", Value = addToPhoneBookGroupIds };
            SqlParameter sqlIsEditMode = new SqlParameter() {ParameterName = "isEditMode", Value = isEditMode };
            SqlParameter sqlOutput = new SqlParameter() {ParameterName = "result", Value = false, Direction = ParameterDirection.Output };
            context.Database.ExecuteSqlCommand(TransactionalBehavior.DoNotEnsureTransaction, "dbo.uspAddToPhoneBooks_ApplyPhoneBookGroups @addToPhoneBookId, @phoneBookGroupIds, @isEditMode, @result out", sqlAddToPhoneBookId, sqlPhoneBookGroupIds, sqlIsEditMode, sqlOutput);
            return (bool)sqlOutput.Value;
        }

        public IEnumerable<int> GetContactGroups(int id)
        {
            SqlParameter sqlPhoneBookId = new SqlParameter() {ParameterName = "addToPhoneBookId", Value = id };

            // The returned query does not run here; the procedure executes each time the sequence
            // is enumerated.
            return context.Database.SqlQuery<int>("dbo.uspAddToPhoneBooks_GetContactGroups @addToPhoneBookId", sqlPhoneBookId);
        }
    }
}
