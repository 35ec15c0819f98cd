/*
 * Wraps the invalid-word table and its stored procedures behind ISMSInvalidWordRepository, using
 * the shared context held by the EFRepository base. Word search is a LINQ query. The two
 * extraction calls and the insert run stored procedures with named parameters. Removal builds a
 * delete statement from a comma-separated id list. No method here saves tracked entities; each one
 * sends its command to the database directly.
 */
using SMSPanel.Domain.Abstract;
using SMSPanel.Domain.Models;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Data.SqlClient;
using System.Linq;
using SMSPanel.Common.Extensions;

namespace SMSPanel.Domain.Concrete
{
    public class EFSMSInvalidWordRepository : EFRepository<SMSInvalidWord>, ISMSInvalidWordRepository
    {
        public EFSMSInvalidWordRepository(ISmsPanelContext smsPanelContext) : base(smsPanelContext)
        {
        }

        /// <summary>
        /// Returns a query that has not run yet, so it executes only when enumerated, with the
        /// newest IDs first. Contains becomes a SQL LIKE test on Word.
        /// </summary>
        public IEnumerable<SMSInvalidWord> List(string query)
        {
            return context.SMSInvalidWords
                          .Where(x => x.Word.Contains(query))
                          .OrderByDescending(x => x.ID);
        }

        public IEnumerable<string> ExtractInvalidWords(int userId, string content)
        {
            var contentParameter = new SqlParameter()
            {
                ParameterName = "content",
                Value = content
            };

            var userIdParameter = new SqlParameter()
            {
                ParameterName = "userId",
                Value = userId
            };

            return context.Database.SqlQuery<string>
                   (
                    "dbo.uspSMSInvalidWords_ExtractInvalidWords @userId, @content",
                    new object[] { userIdParameter, contentParameter }
                    );
        }

        public IEnumerable<string> ExtractDefinitelyBlockedWords(string content)
        {
            var contentParameter = new SqlParameter()
            {
                ParameterName = "content",
                Value = content
            };


            return context.Database.SqlQuery<string>
                   (
                    "dbo.uspSMSInvalidWords_ExtractDefinitelyBlockedWords @content",
                    new object[] { contentParameter }
                    );
        }

        public int Remove(string ids)
        {
            ids = ids.FixInWhereClauseValues();
            ids = string.Join(",", (ids ?? string.Empty).Split(',')
                                                        .Select(x => x.Trim())
                                                        .Where(x => { int parsed; return int.TryParse(x, out parsed); }));

            var sql = " delete dbo.SMSInvalidWords " +
                           " where ID in (" + ids + ") " +
                           " select @@ROWCOUNT";
            var result = context.Database.SqlQuery<int>(sql).SingleOrDefault();

            return result;
        }

        public bool SMSInvalidWordsInsert(string words, bool blockDefinitely, bool isActive)
        {
            var wordsParameter = new SqlParameter()
            {
                ParameterName = "words",
                Value = words
            };


            var isActiveParameter = new SqlParameter()
            {
                ParameterName = "isActive",
                Value = isActive
            };

            var blockDefinitelyParameter = new SqlParameter()
            {
                ParameterName = "BlockDefinitely",
                Value = blockDefinitely
            };


            var resultParameter = new SqlParameter()
            {
                ParameterName = "result",
                Value = false,
                Direction = ParameterDirection.Output
            };



            context.Database.ExecuteSqlCommand
              (
              TransactionalBehavior.DoNotEnsureTransaction,
              "dbo.uspSMSInvalidWords_Insert  @words,@BlockDefinitely, @isActive, @result out",
              new object[] { wordsParameter, blockDefinitelyParameter, isActiveParameter, resultParameter }
              );

            // Read only after ExecuteSqlCommand returns, because the call is what fills in the
            // output value.
            var result = (bool)resultParameter.Value;
            return result;
        }


    }
}
