/*
 * Stores and reads a user's health-check numbers and their mobile operators in the
 * ProvidersHealthCheckList table, and reports which numbers have not received delivery. Bulk
 * writes and the delivery check go through stored procedures, which receive row sets as
 * table-valued parameters. The filtered read and the delete use raw SQL on the shared context's
 * database. The plain lookups use the providerHealthCheckLists set through LINQ. Every query
 * except the delivery check is scoped by userId, and the commands run with DoNotEnsureTransaction,
 * so EF opens no transaction of its own around them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Data.SqlClient;
using System.Linq;
using SMSPanel.Domain.Abstract;
using SMSPanel.Domain.Helpers;
using SMSPanel.Domain.Models;


namespace SMSPanel.Domain.Concrete
{
    public class EFProviderHealthCheckListRepository : EFRepository<ProviderHealthCheckList>, IProviderHealthCheckListRepository
    {
        public EFProviderHealthCheckListRepository(ISmsPanelContext smsPanelContext) : base(smsPanelContext)
        {
        }

        /// <summary>
        /// Sends all rows of dt to the bulk-insert procedure in one call. The columns of dt must
        /// match the dbo.HealthCheckNumberOperatorTableType table type, and the procedure's output
        /// flag becomes the return value.
        /// </summary>
        public bool BulkInsertToProviderHealthCheckList(int userId, DataTable dt)
        {
                       
            var _HealthCheckNumberOperator = new SqlParameter
            {
                ParameterName = "data",
                SqlDbType = SqlDbType.Structured,
                Value = dt,
                TypeName = "dbo.HealthCheckNumberOperatorTableType"
            };
            var _userId = new SqlParameter
            {
                ParameterName = "userId",
                Value = userId
            };
            // The initial true is only the value sent in; after the call the parameter holds
            // whatever the procedure assigns to @result.
            var _result = new SqlParameter
            {
                ParameterName = "result",
                Value = true,
                Direction = ParameterDirection.Output
            };
            context.Database.ExecuteSqlCommand(TransactionalBehavior.DoNotEnsureTransaction, "dbo.uspProviderHealthCheckList_BulkInsert @data, @userId, @result out ", _HealthCheckNumberOperator,_userId ,_result);
            return (bool)_result.Value;
        }
        public IEnumerable<ProviderHealthCheckList> GetList(List<string> numberList, int userId)
        {
            try
            {
                var in_sql = string.Empty;
                var parameters = new List<object>();
                // Builds one named parameter per number. For example, two numbers give @number0
                // and @number1, and in_sql becomes "@number0,@number1". A null entry is sent as an
                // empty string.
                foreach (var item in numberList)
                {
                    var name = "number" + parameters.Count;
                    parameters.Add(new SqlParameter
                    {
                        ParameterName = name,
                        Value = item ?? string.Empty
                    });
                    if (string.IsNullOrEmpty(in_sql))
                        in_sql = $@"@{name}";
                    else
                        in_sql = $@"{in_sql},@{name}";
                }
                // ROW_NUMBER restarts for each Number and counts down from the highest ID, so rn =
                // 1 keeps only the newest row of each of the user's numbers before the IN filter
                // is applied.
                var sql = " SELECT * FROM(SELECT  ID, UserId, Number, MobileOperator, ROW_NUMBER() OVER(PARTITION BY Number ORDER BY ID DESC) rn " +
                           $@"FROM ProvidersHealthCheckList where UserId = {userId}) a WHERE rn = 1 and a.Number in ({in_sql}) ";
                return context.Database.SqlQuery<ProviderHealthCheckList>(sql, parameters.ToArray()).ToList();
            }
            catch (Exception)
            {
                // Any failure returns an empty sequence. An empty numberList, for example, leaves
                // "in ()" in the SQL, which does not run, so it lands here.
                return Enumerable.Empty<ProviderHealthCheckList>();
            }
           
        }
        public IEnumerable<ProviderHealthCheckList> GetList(int userId)
        {
            // ToList runs the query at once, so the caller gets a materialized list rather than a
            // live query.
            return context.providerHealthCheckLists.Where(p => p.UserId == userId).ToList();
        }
        public void DeleteHealthCheckList(int userId)
        {
            try
            {
                var sql = "delete from ProvidersHealthCheckList " +
                    $@"where UserId = {userId}";
                context.Database.ExecuteSqlCommand(TransactionalBehavior.DoNotEnsureTransaction, sql);
            }
            catch (Exception ex)
            {
            }
        }
        /// <summary>
        /// True when any row of this user has exactly this number.
        /// </summary>
        public bool IsHealthCheckNumberDublicated(string number, int userId)
        { 
            return context.providerHealthCheckLists.Any(p => p.Number == number && p.UserId == userId); 
        }
        /// <summary>
        /// Passes the SMS ids as one comma-separated string, so {5, 8, 13} becomes "5,8,13". The
        /// numbers go in as a one-column table-valued parameter, and ToList runs the procedure
        /// before returning.
        /// </summary>
        public IEnumerable<ProviderHealthCheckDelivery> GetNotReceviedDeliveryInfo(int[] smsInOutBoxId, IEnumerable<string> numbers)
        {
            var _smsInOutIds = string.Join(",", smsInOutBoxId);
            var table = new DataTable();
            table.Columns.Add("Number", typeof(string));

            foreach (var x in numbers)
            {
                table.Rows.Add(x);
            }

            var _smsInOutBoxIds = new SqlParameter
            {
                ParameterName = "smsInOutBoxIds",
                Value = _smsInOutIds
            };
            var _numbers = new SqlParameter
            {
                ParameterName = "numbers",
                SqlDbType = SqlDbType.Structured,
                Value = table,
                TypeName = "dbo.MobileNumberArrayTableType"
            };

            return context.Database.SqlQuery<ProviderHealthCheckDelivery>("dbo.uspProviderHelathCheckList_GetNotReceivedStatus @smsInOutBoxIds, @numbers ", _smsInOutBoxIds, _numbers).ToList();
        }
    }
}
