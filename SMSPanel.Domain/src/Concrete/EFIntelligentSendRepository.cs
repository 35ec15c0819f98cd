/*
 * Wraps the SQL Server procedures behind an intelligent send, mostly through the inherited Entity
 * Framework context and sometimes through Dapper or raw ADO.NET on a fresh connection. Values come
 * back either as materialized rows or through output parameters, which are read only after the
 * command has finished. The Excel-driven path works on a named work table:
 * `SplitTableToBlackAndWhite` and `ReadTempTable` act on that table by name.
 * `IntelligentSendHeaderFromExcelFile` creates a header and returns its id, and
 * `IntelligentSendFromExcelFile` takes an id as input and echoes it back. The blocked-detail count
 * and cost methods build ad-hoc SQL whose filter is chosen per route and refund mode. The two
 * methods keep their route filters in step.
 */
using Dapper;
using SLS.SmartSms.Samples.Logic;
using SMSPanel.Common.Enums;
using SMSPanel.Common.Extensions;
using SMSPanel.Domain.Abstract;
using SMSPanel.Domain.Enums;
using SMSPanel.Domain.Helpers;
using SMSPanel.Domain.Models;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.Entity;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

namespace SMSPanel.Domain.Concrete
{
    /// <summary>
    /// Adds intelligent-send-specific queries to the generic `EFRepository&lt;IntelligentSend&gt;`.
    /// `context` and `GetByID` come from that base class. The only state declared here is static
    /// and read-only, so instances share nothing mutable beyond the injected context.
    /// </summary>
    public class EFIntelligentSendRepository : EFRepository<IntelligentSend>, IIntelligentSendRepository
    {
        /// <summary>
        /// Read once when the type is first used. Only the Dapper and ADO.NET methods use it; the
        /// EF methods go through `context`. If the "SmsPanelContext" entry is absent, the indexer
        /// yields null, and the type initializer throws on first use.
        /// </summary>
        private static readonly string ConnectionString =
            ConfigurationManager.ConnectionStrings["SmsPanelContext"].ConnectionString;

        /// <summary>
        /// Anchored to the whole string, it accepts only word characters, dots, square brackets,
        /// hyphens and '#'. For example, "dbo.[Work-1]" and "#tmp" match, while anything holding a
        /// space, quote or semicolon does not. `ReadTempTable` needs this because it splits the
        /// name directly into its SQL text.
        /// </summary>
        private static readonly Regex TableNamePattern = new Regex(@"^[\w\.\[\]\-#]+$");

        /// <summary>
        /// Hands the context to the base repository; this class keeps no per-instance state of its
        /// own.
        /// </summary>
        public EFIntelligentSendRepository(ISmsPanelContext smsPanelContext) : base(smsPanelContext)
        {
        }
        /// <summary>
        /// Returns every row the details procedure yields for one send. An unknown id simply gives
        /// an empty list.
        /// </summary>
        public IEnumerable<SMSInOutBox> GetSmsInOutBoxById(int id)
        {
            var intelligentSendIdParameter = new SqlParameter
            {
                ParameterName = "intelligentSendId",
                Value = id
            };

            // `ToList` runs the query at once, so the caller gets a finished list rather than a
            // deferred query bound to the context.
            return context.Database
                .SqlQuery<SMSInOutBox>(
                    "dbo.uspIntelligentSendDetails_GetAll @intelligentSendId",
                    intelligentSendIdParameter)
                .ToList();
        }
        /// <summary>
        /// Returns one page of a user's sends together with the total row count across all pages.
        /// The count arrives through an output parameter, which ADO.NET fills only after the result
        /// set has been fully read.
        /// </summary>
        public IEnumerable<IntelligentSendList> List(int userId, int pageNumber, int pageSize, string query,
           out int totalRecordsCount)
        {
            // A null or empty filter becomes "", so the parameter always carries a value; a null
            // Value would make ADO.NET send the parameter as not supplied. Non-empty text is first
            // cleaned by `Helper.RemoveInvalidChar`, then lower-cased on the next line.
            query = !string.IsNullOrEmpty(query) ? Helper.RemoveInvalidChar(query) : "";
            query = query.ToLower();
            var userIdParameter = new SqlParameter
            {
                ParameterName = "userId",
                Value = userId
            };

            var pageNumberParameter = new SqlParameter
            {
                ParameterName = "pageNumber",
                Value = pageNumber
            };

            var pageSizeParameter = new SqlParameter
            {
                ParameterName = "pageSize",
                Value = pageSize
            };

            var queryParameter = new SqlParameter
            {
                ParameterName = "query",
                Value = query
            };

            // Marked as an output parameter. The initial 0 only fixes its type as int; the
            // procedure overwrites it.
            var totalRecordsCountParameter = new SqlParameter
            {
                ParameterName = "totalRecordsCount",
                Value = 0,
                Direction = ParameterDirection.Output
            };


            // Parameters bind by name, so the order of the objects after the SQL text does not
            // need to match the placeholders. `ToList` is required before reading the output value
            // below.
            var result = context.Database
                .SqlQuery<IntelligentSendList>(
                    "dbo.uspIntelligentSend_List @userId, @pageNumber, @pageSize, @query, @totalRecordsCount out", userIdParameter,
                    pageNumberParameter, pageSizeParameter, queryParameter, totalRecordsCountParameter)
                .ToList();

            // Valid only because the rows were fully consumed above. Reading it earlier would give
            // the initial 0 or no value.
            totalRecordsCount = (int)totalRecordsCountParameter.Value;

            return result;
        }

        /// <summary>
        /// Pages through the detail rows of one send, with the same filter cleaning and output
        /// count as `List`. The extra `getAll` flag is passed straight to the procedure, which
        /// decides how it affects paging.
        /// </summary>
        public IEnumerable<IntelligentSendDetailList> DetailList(int id, int pageNumber, int pageSize, string query, bool getAll, out int totalRecordsCount)
        {
            // Same normalization as in `List`: null or empty becomes "", and anything else is
            // cleaned and lower-cased.
            query = !string.IsNullOrEmpty(query) ? Helper.RemoveInvalidChar(query) : "";
            query = query.ToLower();
            var idParameter = new SqlParameter
            {
                ParameterName = "intelligentSendId",
                Value = id
            };

            var pageNumberParameter = new SqlParameter
            {
                ParameterName = "pageNumber",
                Value = pageNumber
            };

            var pageSizeParameter = new SqlParameter
            {
                ParameterName = "pageSize",
                Value = pageSize
            };

            var getAllParameter = new SqlParameter
            {
                ParameterName = "getAll",
                Value = getAll
            };

            var queryParameter = new SqlParameter
            {
                ParameterName = "query",
                Value = query
            };

            var totalRecordsCountParameter = new SqlParameter
            {
                ParameterName = "totalRecordsCount",
                Value = 0,
                Direction = ParameterDirection.Output
            };

            // Materialized with `ToList` for the same reason as in `List`: the total count below
            // is available only after the reader is consumed.
            var result = context.Database
                .SqlQuery<IntelligentSendDetailList>(
                    "dbo.uspIntelligentSendDetails_List  @intelligentSendId, @getAll, @pageNumber, @pageSize, @query, @totalRecordsCount out", idParameter, getAllParameter, pageNumberParameter,
                    pageSizeParameter, queryParameter, totalRecordsCountParameter)
                .ToList();

            totalRecordsCount = (int)totalRecordsCountParameter.Value;

            return result;
        }

        /// <summary>
        /// First stage of the Excel flow. It runs `uspIntelligentSend_Insert_Header` on its own
        /// connection through Dapper and returns the success flag, the error message and the new
        /// send id from three output parameters. The connection is disposed when the `using` block
        /// ends, including on exceptions.
        /// </summary>
        public async Task<IntelligentSaveResult> IntelligentSendHeaderFromExcelFile(int userId,
            int senderLineId,DateTime actionDateTime,string title, string orginalContent,
            string content, string tableName, string creatorIp, bool allowDuplicate)
        {
        
            using (var connection = new SqlConnection(ConnectionString))
            {
                var result = new IntelligentSaveResult();
                // Dapper's `DynamicParameters` holds both inputs and outputs. The outputs are
                // fetched by name with `Get<T>` once the command has completed.
                var parameters = new DynamicParameters();
                parameters.Add("@userId", userId, DbType.Int32);
                parameters.Add("@senderLineId", senderLineId, DbType.Int32);
                parameters.Add("@title", title, DbType.String);
                parameters.Add("@orginalContent", orginalContent, DbType.String);
                parameters.Add("@content", content, DbType.String);
                parameters.Add("@allowDuplicate", allowDuplicate, DbType.Boolean);
                parameters.Add("@tableName", tableName, DbType.String);
                parameters.Add("@creatorIP", creatorIp, DbType.String);
                parameters.Add("@actionDateTime", actionDateTime, DbType.DateTime);
                // The three outputs start as false, "" and 0. These seeds only fix their types;
                // the procedure supplies the real values.
                parameters.Add("@result", false, DbType.Boolean, ParameterDirection.Output);
                parameters.Add("@errorMessage", "", DbType.String, ParameterDirection.Output);
                parameters.Add("@intelligentId", 0, DbType.Int32, ParameterDirection.Output);

                // The command timeout is 1800 seconds, that is 30 minutes. `ExecuteAsync` opens
                // the closed connection itself and closes it again afterwards.
                await connection.ExecuteAsync("dbo.uspIntelligentSend_Insert_Header",
                    parameters, commandTimeout: 1800, commandType: CommandType.StoredProcedure);
                // The output flag becomes 1 or 0 and is turned back into a bool below, so
                // `result.result` ends up equal to the flag.
                var res = parameters.Get<bool>("result") ? 1 : 0;

                result.ErrorMessage = parameters.Get<string>("errorMessage");
                // Comes from the procedure's output. The caller can pass it as `intelligentId` to
                // `IntelligentSendFromExcelFile`.
                result.IntelligentId = parameters.Get<int>("intelligentId");
                result.result = res == 1;
                return result;
            }
        }


        /// <summary>
        /// Second stage of the Excel flow. It runs `uspIntelligentSend_Insert_New` for an existing
        /// send id with the same message inputs as the header call. Only the success flag and error
        /// message come back; the id is echoed from the argument.
        /// </summary>
        public async Task<IntelligentSaveResult> IntelligentSendFromExcelFile(int intelligentId, int userId, int senderLineId,DateTime actionDateTime,
            string title, string orginalContent, string content, string tableName, string creatorIp, bool allowDuplicate)
        {

            using (var connection = new SqlConnection(ConnectionString))
            {
                var result = new IntelligentSaveResult();
                var parameters = new DynamicParameters();
                parameters.Add("@userId", userId, DbType.Int32);
                parameters.Add("@intelligentId", intelligentId, DbType.Int32);
                parameters.Add("@senderLineId", senderLineId, DbType.Int32);
                parameters.Add("@title", title, DbType.String);
                parameters.Add("@orginalContent", orginalContent, DbType.String);
                parameters.Add("@content", content, DbType.String);
                parameters.Add("@allowDuplicate", allowDuplicate, DbType.Boolean);
                parameters.Add("@tableName", tableName, DbType.String);
                parameters.Add("@creatorIP", creatorIp, DbType.String);
                parameters.Add("@actionDateTime", actionDateTime, DbType.DateTime);
                parameters.Add("@result", false, DbType.Boolean, ParameterDirection.Output);
                parameters.Add("@errorMessage", "", DbType.String, ParameterDirection.Output);

                // The timeout is 18000 seconds, that is five hours, ten times the header call's
                // allowance.
                await connection.ExecuteAsync("dbo.uspIntelligentSend_Insert_New",
                    parameters, commandTimeout: 18000, commandType: CommandType.StoredProcedure);

                var res = parameters.Get<bool>("result") ? 1 : 0;
                result.ErrorMessage = parameters.Get<string>("errorMessage");
                // The procedure has no id output here, so the caller's id is copied back
                // unchanged.
                result.IntelligentId = intelligentId;                
                result.result = res== 1;
                return result;
            }
        }

        /// <summary>
        /// Formats both integers straight into an `exec` string instead of using parameters.
        /// Because this overload passes no `TransactionalBehavior`, EF's default wraps the call in
        /// a transaction.
        /// </summary>
        public void UpdateIntelligentTelecomBlackListNumbersCount(int id, int count)
        {
            var cmd = $"exec uspUpdateIntelligentSendTelecomBlackListNumbersCount {id}, {count}";
            context.Database.ExecuteSqlCommand(cmd);
        }

        /// <summary>
        /// Sets a send's status and optional description through `uspIntelligentSend_UpdateStatus`.
        /// The status is sent as whatever `GetValue()` returns for the enum member.
        /// </summary>
        public void UpdateStatus(int id, SMSStatus status, string description = null)
        {
            var intelligentSendIdParameter = new SqlParameter
            {
                ParameterName = "intelligentSendId",
                Value = id
            };

            // Both null and "" become `DBNull.Value`, so the procedure sees SQL NULL rather than
            // an empty string.
            var descriptionParameter = new SqlParameter
            {
                ParameterName = "description",
                Value = !string.IsNullOrEmpty(description) ? (object)description : DBNull.Value
            };

            var statusParameter = new SqlParameter
            {
                ParameterName = "status",
                Value = status.GetValue()
            };

            // `DoNotEnsureTransaction` stops EF from opening a transaction around the call. Any
            // transaction handling is left to the procedure or to an ambient transaction.
            context.Database.ExecuteSqlCommand(TransactionalBehavior.DoNotEnsureTransaction,
                "dbo.uspIntelligentSend_UpdateStatus @intelligentSendId, @description, @status", intelligentSendIdParameter,
                 descriptionParameter, statusParameter);
        }

        public IEnumerable<IntelligentSendDetailListForCalcCost> GetDetailListForCalcCost(int id, int batchCount)
        {
            var intelligentSendIdParameter = new SqlParameter
            {
                ParameterName = "intelligentSendId",
                Value = id
            };

            var batchCountParameter = new SqlParameter
            {
                ParameterName = "count",
                Value = batchCount
            };

            return context.Database
                .SqlQuery<IntelligentSendDetailListForCalcCost>(
                    "dbo.uspIntelligentSend_GetDetailListForCalcCost @intelligentSendId, @count",
                    intelligentSendIdParameter, batchCountParameter);
        }

        /// <summary>
        /// Asks the procedure whether cost calculation has finished for this send. The answer is a
        /// bool output, which must be set to a non-NULL value for the cast below to succeed. This
        /// overload runs inside an EF-ensured transaction.
        /// </summary>
        public bool CalcSmsCostIsDone(int id)
        {
            var idParameter = new SqlParameter
            {
                ParameterName = "intelligentSendId",
                Value = id
            };

            var resultParameter = new SqlParameter
            {
                ParameterName = "result",
                Value = false,
                Direction = ParameterDirection.Output
            };

            context.Database.ExecuteSqlCommand("dbo.uspIntelligentSend_CalcSmsCostIsDone @intelligentSendId, @result out", idParameter, resultParameter);

            return (bool)resultParameter.Value;
        }


        public decimal GetSmsPriceCost(int id)
        {
            var idParameter = new SqlParameter
            {
                ParameterName = "id",
                DbType = DbType.Int32,
                Value = id
            };

            // Typed as Decimal with precision 19 and scale 4, like the other cost outputs;
            // Convert.ToDecimal turns the returned value into a decimal.
            var resultParameter = new SqlParameter
            {
                ParameterName = "result",
                SqlDbType = SqlDbType.Decimal,
                Precision = 19,
                Scale = 4,
                Value = 0,
                Direction = ParameterDirection.Output
            };
            // Runs without an EF-ensured transaction, unlike the count methods below, which use
            // the default overload.
            context.Database.ExecuteSqlCommand(TransactionalBehavior.DoNotEnsureTransaction,
              "dbo.uspIntelligentSend_CalcSmsPrimeCost @id, @result out", idParameter, resultParameter);

            return Convert.ToDecimal(resultParameter.Value);
        }

        /// <summary>
        /// Returns the failed-detail count for a send from an int output parameter. It uses the
        /// default overload, so EF wraps it in a transaction.
        /// </summary>
        public int GetFailedDetailsCount(int id)
        {
            var idParameter = new SqlParameter
            {
                ParameterName = "intelligentSendId",
                Value = id
            };

            var resultParameter = new SqlParameter
            {
                ParameterName = "result",
                Value = 0,
                Direction = ParameterDirection.Output
            };

            context.Database.ExecuteSqlCommand("dbo.uspIntelligentSend_GetFailedSmsCount @intelligentSendId, @result out", idParameter, resultParameter);

            return (int)resultParameter.Value;
        }

        /// <summary>
        /// Same shape as `GetFailedDetailsCount`, but for details the procedure counts as not sent.
        /// </summary>
        public int GetNotSentDetailsCount(int id)
        {
            var idParameter = new SqlParameter
            {
                ParameterName = "intelligentSendId",
                Value = id
            };

            var resultParameter = new SqlParameter
            {
                ParameterName = "result",
                Value = 0,
                Direction = ParameterDirection.Output
            };

            context.Database.ExecuteSqlCommand("dbo.uspIntelligentSend_GetNotSentSmsCount @intelligentSendId, @result out", idParameter, resultParameter);

            return (int)resultParameter.Value;
        }

        /// <summary>
        /// Returns the summed cost of failed details. A `Money` output comes back from ADO.NET as a
        /// `System.Decimal`, so the direct unboxing cast below fits that type.
        /// </summary>
        public decimal GetFailedSmsCost(int id)
        {
            var idParameter = new SqlParameter
            {
                ParameterName = "intelligentSendId",
                Value = id
            };

            var resultParameter = new SqlParameter
            {
                ParameterName = "result",
                SqlDbType = SqlDbType.Money,
                Precision = 19,
                Scale = 4,
                Value = 0,
                Direction = ParameterDirection.Output
            };

            context.Database.ExecuteSqlCommand("dbo.uspIntelligentSend_GetFailedSmsCost @intelligentSendId, @result out", idParameter, resultParameter);

            return (decimal)resultParameter.Value;
        }


        /// <summary>
        /// Counterpart of `GetFailedSmsCost` for not-sent details, with the same `Money` output and
        /// the same cast.
        /// </summary>
        public decimal GetNotSentDetailsCost(int id)
        {
            var idParameter = new SqlParameter
            {
                ParameterName = "intelligentSendId",
                Value = id
            };

            var resultParameter = new SqlParameter
            {
                ParameterName = "result",
                SqlDbType = SqlDbType.Money,
                Precision = 19,
                Scale = 4,
                Value = 0,
                Direction = ParameterDirection.Output
            };

            context.Database.ExecuteSqlCommand("dbo.uspIntelligentSend_GetNotSentSmsCost @intelligentSendId, @result out", idParameter, resultParameter);

            return (decimal)resultParameter.Value;
        }

        /// <summary>
        /// Asks the procedure to record a retry and returns the retry count it reports through the
        /// output parameter.
        /// </summary>
        public int UpdateRetry(int id)
        {
            var idParameter = new SqlParameter
            {
                ParameterName = "intelligentSendId",
                Value = id
            };

            var retryCountParameter = new SqlParameter
            {
                ParameterName = "retryCount",
                Value = 0,
                Direction = ParameterDirection.Output
            };

            context.Database.ExecuteSqlCommand("dbo.uspIntelligentSend_UpdateRetry @intelligentSendId, @retryCount out", idParameter, retryCountParameter);

            return (int)retryCountParameter.Value;
        }

        /// <summary>
        /// Counts a send's detail rows that the route treats as blocked. It joins `SMSInOutBox` to
        /// the send through `IntelligentSendDetails` and to its `SMSInOutBoxDetails` rows, then
        /// appends one route-specific filter. The count is of detail rows, so a message with
        /// several detail rows adds several.
        /// </summary>
        public int GetBlockedDetailsCount(int id, TariffPriceRefundCostType refundCostType,
            SMSRoutes smsRoutes)
        {
            // Ends with a trailing space so the appended "and (...)" follows cleanly. For id 42
            // with Ariantel, the text reads "... where (i.IntelligentSend_ID = 42) and
            // (d.SendStatus = <BlockList value>)".
            var baseCmd = "select" +
                  "    count(*)" +
                  " from" +
                  " \tdbo.SMSInOutBox s" +
                  " \tinner join dbo.IntelligentSendDetails i on i.SMSInOutBox_ID = s.ID" +
                  " \tinner join SMSInOutBoxDetails d on d.SMSInOutBox_ID = s.ID" +
                  " where " +
                  $"\t(i.IntelligentSend_ID = {id}) ";
            string cmd;
            // Every filter below must stay identical to the matching branch in
            // `GetBlockedDetailsCost`, or the count and the cost will describe different rows.
            switch (smsRoutes)
            {
                case SMSRoutes.Rahyab:
                    cmd = baseCmd +
                          $"and (d.Delivery in ({RahyabSMSDelivery.Check_Error.GetValue()}))";
                    break;
                case SMSRoutes.Ariantel:
                    cmd = baseCmd +
                          $"and (d.SendStatus = {SMSSendStatus.BlockList.GetValue()})";
                    break;
                case SMSRoutes.SLSInTouch:
                    // With Accurate refunds, a row counts when its Delivery code lies strictly
                    // between 0 and 100 other than the one excluded code and
                    // `ufnGetMobileOperator` returns 1 for its number, or when its RefId is '-1'.
                    // Otherwise, only the `BlackList` and `Canceled` delivery codes count.
                    cmd = refundCostType == TariffPriceRefundCostType.Accurate
                        ? baseCmd +
                          $"and (d.Delivery > 0 and d.Delivery < 100) and (((d.Delivery != 48 ) and (dbo.ufnGetMobileOperator(d.Number) = 1)) or (d.RefId = N'-1'))"
                        : baseCmd +
                          $"and (d.Delivery in ({SlsSmsDelivery.BlackList.GetValue()}, {SlsSmsDelivery.Canceled.GetValue()}))";
                    break;
                case SMSRoutes.Asanak:
                    cmd = baseCmd +
                          $"and ((d.SendStatus = {SMSSendStatus.BlockList.GetValue()}) or (d.Delivery = {AsanakSmsDelivery.TelecomsWasNotDelivered.GetValue()}))";
                    break;
                case SMSRoutes.SimCard:
                    cmd = baseCmd +
                          $"and (d.Delivery in ({SimCardSmsDelivery.Rejected.GetValue()}, {SimCardSmsDelivery.ErrorInSend.GetValue()}))";
                    break;
                case SMSRoutes.RPG:
                    // With Accurate refunds, a row counts when it has a Failed delivery on a
                    // number for which `ufnGetMobileOperator` returns 1, or when its RefId is
                    // '-1'. Otherwise, only RefId '-1' counts.
                    cmd = refundCostType == TariffPriceRefundCostType.Accurate
                        ? baseCmd +
                          $"and (((d.Delivery = {RpgSmsDelivery.Failed.GetValue()}) and (dbo.ufnGetMobileOperator(d.Number) = 1)) or (d.RefId = N'-1'))"
                        : baseCmd +
                          $"and (d.RefId = N'-1')";
                    break;

                // A route without a branch throws before any SQL is sent.
                default:
                    throw new NotImplementedException();
            }

            // `count(*)` without grouping always yields exactly one row, so `SingleOrDefault`
            // returns that count, which is 0 when nothing matches.
            return context.Database.SqlQuery<int>(cmd).SingleOrDefault();
        }

        /// <summary>
        /// Sums `d.Cost` over exactly the rows `GetBlockedDetailsCount` counts for the same id,
        /// route and refund type. It runs a batch that assigns the sum to a `money` variable and
        /// then selects it.
        /// </summary>
        public decimal GetBlockedDetailsCost(int id, TariffPriceRefundCostType refundCostType,
            SMSRoutes smsRoutes)
        {
            // The assignment select produces no result set, so the batch's only result is the
            // final select appended below.
            var baseCmd = "declare @cost money" +
                          " select" +
                          "    @cost = sum(d.Cost)" +
                          " from" +
                          " \tdbo.SMSInOutBox s" +
                          " \tinner join dbo.IntelligentSendDetails i on i.SMSInOutBox_ID = s.ID" +
                          " \tinner join SMSInOutBoxDetails d on d.SMSInOutBox_ID = s.ID" +
                          " where " +
                          $"\t(i.IntelligentSend_ID = {id}) ";

            StringBuilder sqlCommandStringBuilder = new StringBuilder();
            sqlCommandStringBuilder.Append(baseCmd);

            // The filters mirror the count method branch for branch; a change to one switch needs
            // the same change in the other.
            switch (smsRoutes)
            {
                case SMSRoutes.Rahyab:

                    sqlCommandStringBuilder.Append($"and (d.Delivery in ({RahyabSMSDelivery.Check_Error.GetValue()}))");
                    break;
                case SMSRoutes.Ariantel:
                    sqlCommandStringBuilder.Append($"and (d.SendStatus = {SMSSendStatus.BlockList.GetValue()})");
                    break;
                case SMSRoutes.SLSInTouch:
                    sqlCommandStringBuilder.Append( refundCostType == TariffPriceRefundCostType.Accurate
                      ? "and (d.Delivery > 0 and d.Delivery < 100) and (((d.Delivery != 48) and (dbo.ufnGetMobileOperator(d.Number) = 1)) or (d.RefId = N'-1'))"
                      : $"and (d.Delivery in ({SlsSmsDelivery.BlackList.GetValue()}, {SlsSmsDelivery.Canceled.GetValue()}))");

                    break;
                case SMSRoutes.Asanak:
                    sqlCommandStringBuilder.Append($"and ((d.SendStatus = {SMSSendStatus.BlockList.GetValue()}) or (d.Delivery = {AsanakSmsDelivery.TelecomsWasNotDelivered.GetValue()}))");
                    break;
                case SMSRoutes.SimCard:
                    sqlCommandStringBuilder.Append($"and (d.Delivery in ({SimCardSmsDelivery.Rejected.GetValue()}, {SimCardSmsDelivery.ErrorInSend.GetValue()}))");
                    break;
                case SMSRoutes.RPG:
                    sqlCommandStringBuilder.Append(refundCostType == TariffPriceRefundCostType.Accurate
                        ? $"and (((d.Delivery = {RpgSmsDelivery.Failed.GetValue()}) and (dbo.ufnGetMobileOperator(d.Number) = 1)) or (d.RefId = N'-1'))"
                        : $"and (d.RefId = N'-1')");
                    break;
                default:
                    throw new NotImplementedException();
            }

            // The newline separates the filter from the second statement of the batch.
            sqlCommandStringBuilder.Append("\n");
            // `sum` over zero rows gives NULL, so `isnull` turns that into 0. That way
            // `SqlQuery<decimal>` never receives a NULL.
            sqlCommandStringBuilder.Append("select isnull(@cost, 0)");

            // The final select always returns one row, so `SingleOrDefault` yields the cost, or 0
            // when no row matched.
            return context.Database.SqlQuery<decimal>(sqlCommandStringBuilder.ToString()).SingleOrDefault();
        }

        /// <summary>
        /// Passes the `isDone` flag to the refund-process procedure and returns its `canRefundCost`
        /// output. What the flag changes is decided inside the procedure.
        /// </summary>
        public bool SetRefundProcess(int id, bool isDone)
        {
            var idParameter = new SqlParameter
            {
                ParameterName = "intelligentSendId",
                Value = id
            };

            var isDoneParameter = new SqlParameter
            {
                ParameterName = "isDone",
                Value = isDone
            };

            var canRefundCostParameter = new SqlParameter
            {
                ParameterName = "canRefundCost",
                Value = false,
                Direction = ParameterDirection.Output
            };

            context.Database.ExecuteSqlCommand(TransactionalBehavior.DoNotEnsureTransaction,
                "dbo.uspIntelligentSend_SetRefundProcess @intelligentSendId, @isDone, @canRefundCost out", idParameter, isDoneParameter, canRefundCostParameter);

            return (bool)canRefundCostParameter.Value;
        }

        /// <summary>
        /// Returns the procedure's bool output telling whether delivery reporting is finished for
        /// the send.
        /// </summary>
        public bool DeliveryReportIsDone(int id)
        {
            var idParameter = new SqlParameter
            {
                ParameterName = "intelligentSendId",
                Value = id
            };

            var resultParameter = new SqlParameter
            {
                ParameterName = "result",
                Value = false,
                Direction = ParameterDirection.Output
            };

            context.Database.ExecuteSqlCommand(TransactionalBehavior.DoNotEnsureTransaction,
                "dbo.uspIntelligentSend_DeliveryReportIsDone @intelligentSendId, @result out", idParameter, resultParameter);

            return (bool)resultParameter.Value;
        }

        /// <summary>
        /// Stores the requested flag through the procedure and returns nothing, so the caller gets
        /// no confirmation that a row was changed.
        /// </summary>
        public void SetDeliveryReportRequest(int id, bool deliveryReportRequested)
        {
            var idParameter = new SqlParameter
            {
                ParameterName = "intelligentSendId",
                Value = id
            };

            var deliveryReportRequestedParameter = new SqlParameter
            {
                ParameterName = "deliveryReportRequested",
                Value = deliveryReportRequested
            };

            context.Database.ExecuteSqlCommand(TransactionalBehavior.DoNotEnsureTransaction,
                "dbo.uspIntelligentSend_SetDeliveryReportRequest @intelligentSendId, @deliveryReportRequested", idParameter, deliveryReportRequestedParameter);
        }

        /// <summary>
        /// Returns up to `batchCount` sends of a user that the procedure lists for cost
        /// calculation. Like `GetDetailListForCalcCost`, this is a deferred query that runs when
        /// enumerated.
        /// </summary>
        public IEnumerable<IntelligentSendWaitForClacCostList> GetWaitForClacCostList(int userId, int batchCount)
        {
            var userIdParameter = new SqlParameter
            {
                ParameterName = "userId",
                Value = userId
            };

            var batchCountParameter = new SqlParameter
            {
                ParameterName = "count",
                Value = batchCount
            };

            return context.Database
                .SqlQuery<IntelligentSendWaitForClacCostList>(
                "dbo.uspIntelligentSend_WaitForClacCostList @userId, @count", userIdParameter,
                batchCountParameter);
        }

        /// <summary>
        /// Runs the cancel procedure and returns its bool output, which reports the outcome the
        /// procedure decided on.
        /// </summary>
        public bool Cancel(int id)
        {
            var idParameter = new SqlParameter
            {
                ParameterName = "intelligentSendId",
                Value = id
            };

            var resultParameter = new SqlParameter
            {
                ParameterName = "result",
                Value = false,
                Direction = ParameterDirection.Output
            };

            context.Database.ExecuteSqlCommand(TransactionalBehavior.DoNotEnsureTransaction,
                "dbo.uspIntelligentSend_Cancel @intelligentSendId, @result out", idParameter, resultParameter);

            return (bool)resultParameter.Value;
        }

        /// <summary>
        /// Returns the bool output of the check that detail costs were computed correctly for the
        /// send.
        /// </summary>
        public bool DetailsCostIsDoneRight(int id)
        {
            var idParameter = new SqlParameter
            {
                ParameterName = "intelligentSendId",
                Value = id
            };

            var resultParameter = new SqlParameter
            {
                ParameterName = "result",
                Value = false,
                Direction = ParameterDirection.Output
            };

            context.Database.ExecuteSqlCommand(TransactionalBehavior.DoNotEnsureTransaction,
                "dbo.uspIntelligentSend_DetailsCostIsDoneRight @intelligentSendId, @result out", idParameter, resultParameter);

            return (bool)resultParameter.Value;
        }

        /// <summary>
        /// Reads whether the cost decrease has been done, as reported by the procedure.
        /// </summary>
        public bool DecreaseCostIsDone(int id)
        {
            var idParameter = new SqlParameter
            {
                ParameterName = "intelligentSendId",
                Value = id
            };

            var resultParameter = new SqlParameter
            {
                ParameterName = "result",
                Value = false,
                Direction = ParameterDirection.Output
            };

            context.Database.ExecuteSqlCommand(TransactionalBehavior.DoNotEnsureTransaction,
                "dbo.uspIntelligentSend_DecreaseCostIsDone @intelligentSendId, @result out", idParameter, resultParameter);

            return (bool)resultParameter.Value;
        }

        /// <summary>
        /// Same shape as `DecreaseCostIsDone` but runs the Set procedure. Its bool output is
        /// whatever that procedure reports.
        /// </summary>
        public bool SetDecreaseCostIsDone(int id)
        {
            var idParameter = new SqlParameter
            {
                ParameterName = "intelligentSendId",
                Value = id
            };

            var resultParameter = new SqlParameter
            {
                ParameterName = "result",
                Value = false,
                Direction = ParameterDirection.Output
            };

            context.Database.ExecuteSqlCommand(TransactionalBehavior.DoNotEnsureTransaction,
                "dbo.uspIntelligentSend_SetDecreaseCostIsDone @intelligentSendId, @result out", idParameter, resultParameter);

            return (bool)resultParameter.Value;
        }

        /// <summary>
        /// Returns detail ids and mobile numbers the procedure selects for one send and one RefId.
        /// The query is deferred until enumeration, as with the other list methods that skip
        /// `ToList`.
        /// </summary>
        public IEnumerable<SmsOutboxDetailIdAndMobileModel> GetRahyabSentAndNotDeliveredByRefId(int intelligentSendId, string refId)
        {
            var intelligentSendIdParameter = new SqlParameter
            {
                ParameterName = "intelligentSendId",
                Value = intelligentSendId
            };

            var refIdParameter = new SqlParameter
            {
                ParameterName = "refId",
                Value = refId
            };

            return context.Database
                .SqlQuery<SmsOutboxDetailIdAndMobileModel>(
                    "dbo.uspIntelligentSend_GetRahyabSentAndNotDeliveredByRefId @intelligentSendId, @refId",
                    intelligentSendIdParameter, refIdParameter);
        }

        /// <summary>
        /// Runs the manual rollback procedure for the send's inbox details. It returns nothing and
        /// opens no EF transaction.
        /// </summary>
        public void DoManualRollbackSmsInOutBoxDetails(int id)
        {
            var intelligentSendIdParameter = new SqlParameter
            {
                ParameterName = "intelligentSendId",
                Value = id
            };

            context.Database.ExecuteSqlCommand(TransactionalBehavior.DoNotEnsureTransaction,
                "dbo.usp_Manual_RollbackSMSInOutBoxDetailsOfInteIntelligentSend @intelligentSendId",
                intelligentSendIdParameter);
        }

        /// <summary>
        /// Unlike the other checks, the result is an int from a procedure in the transactions area.
        /// Its meaning is defined by that procedure.
        /// </summary>
        public int CheckIntelligentSendRefundIsDone(int id)
        {
            var intelligentSendIdParameter = new SqlParameter
            {
                ParameterName = "intelligentSendId",
                Value = id
            };

            var resultParameter = new SqlParameter
            {
                ParameterName = "result",
                Value = 0,
                Direction = ParameterDirection.Output
            };

            context.Database.ExecuteSqlCommand(TransactionalBehavior.DoNotEnsureTransaction,
                "dbo.uspTransactions_CheckIntelligentSendRefundIsDone @intelligentSendId, @result out", intelligentSendIdParameter, resultParameter);

            return (int)resultParameter.Value;
        }

        /// <summary>
        /// Sends a delivery code for one send and RefId to the batch update procedure. A null
        /// `refId` leaves that parameter without a value, which SQL Server treats as not supplied.
        /// </summary>
        public void UpdateBatchSlsDeliveryForNoCredit(int id, string refId, int delivery)
        {
            var intelligentSendIdParameter = new SqlParameter
            {
                ParameterName = "intelligentSendId",
                Value = id
            };

            var refIdParameter = new SqlParameter
            {
                ParameterName = "refId",
                Value = refId
            };

            var deliveryParameter = new SqlParameter
            {
                ParameterName = "delivery",
                Value = delivery
            };

            context.Database.ExecuteSqlCommand(TransactionalBehavior.DoNotEnsureTransaction,
                "dbo.uspIntelligentSend_UpdateBatchSlsDeliveryForNoCredit @intelligentSendId, @refId, @delivery", intelligentSendIdParameter,
                refIdParameter, deliveryParameter);
        }

        /// <summary>
        /// Builds a one-column `Number` table, with one row per input string in input order and
        /// duplicates kept. Its shape must match the `dbo.mobilenumberarraytabletype` table type.
        /// An empty sequence gives an empty table, and a null sequence throws in the loop.
        /// </summary>
        private static DataTable CreateDataTable(IEnumerable<string> numbers)
        {
            DataTable table = new DataTable();
            table.Columns.Add("Number", typeof(string));

            foreach (string number in numbers)
            {
                table.Rows.Add(number);
            }

            return table;
        }

        /// <summary>
        /// Passes the black-listed numbers as a table-valued parameter, together with the target
        /// table name, to the procedure that builds the temp table. The procedure decides how the
        /// named table's rows are split against those numbers.
        /// </summary>
        public void SplitTableToBlackAndWhite(string tableName, List<string> blackNumbers)
        {
            using (SqlConnection cn = new SqlConnection(ConnectionString))
            {
                SqlCommand cmd = new SqlCommand
                {
                    Connection = cn
                };
                // The connection is opened explicitly because plain ADO.NET, unlike Dapper, does
                // not open it for you. The `using` block closes it even if the procedure fails.
                cn.Open();
                // The command timeout is 600 seconds, that is ten minutes.
                cmd.CommandTimeout = 600;
                cmd.CommandText = "dbo.uspInteligentSend_GenerateTempTableFromNumbers";
                cmd.CommandType = CommandType.StoredProcedure;
                // `AddWithValue` alone would not mark a `DataTable` as a table-valued parameter.
                // Setting `Structured` and the table type name on the next lines is what makes SQL
                // Server accept it.
                var parameter = cmd.Parameters.AddWithValue("@blackNumbers", CreateDataTable(blackNumbers));
                parameter.SqlDbType = SqlDbType.Structured;
                parameter.TypeName = "dbo.mobilenumberarraytabletype";
                cmd.Parameters.AddWithValue("@tableName", tableName).SqlDbType = SqlDbType.NVarChar;

                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Returns the single text column of the named table as a list. The name is checked against
        /// `TableNamePattern` first because it is spliced into the SQL text. A null or non-matching
        /// name throws `ArgumentException` before any connection is opened.
        /// </summary>
        public IEnumerable<string> ReadTempTable(string tableName)
        {
            if (tableName == null || !TableNamePattern.IsMatch(tableName))
                throw new ArgumentException("Invalid table name.", nameof(tableName));

            // Uses `Helper.GetSmsPanelSqlDbConnection()` instead of the class's
            // `ConnectionString`. The `using` block disposes that connection once the rows are
            // read.
            using (var idb = Helper.GetSmsPanelSqlDbConnection())
            {
                // `ToList` gives the caller a materialized list, so nothing reads from the
                // connection after it is disposed.
                return idb.Query<string>("select  [شماره همراه] from " + tableName).ToList();
            }
        }

        /// <summary>
        /// Asks whether the delivery report holds refund data for the send on the given route. It
        /// returns the bool result and hands back the procedure's message through the out
        /// parameter.
        /// </summary>
        public bool ExistsRefundInDeliveryReport(int id, SMSRoutes smsRouteId, out string errorMessage)
        {
            var intelligentSendIdParameter = new SqlParameter
            {
                ParameterName = "intelligentSendId",
                Value = id
            };

            var smsRouteIdParameter = new SqlParameter
            {
                ParameterName = "smsRouteId",
                Value = smsRouteId.GetValue()
            };

            // A string output parameter needs an explicit `Size`; ADO.NET rejects a size of 0 for
            // it. Any longer message is cut to 100 characters.
            var errorMessageParameter = new SqlParameter
            {
                ParameterName = "errorMessage",
                Value = string.Empty,
                Size = 100,
                Direction = ParameterDirection.Output
            };

            var resultParameter = new SqlParameter
            {
                ParameterName = "result",
                Value = false,
                Direction = ParameterDirection.Output
            };

            context.Database.ExecuteSqlCommand(TransactionalBehavior.DoNotEnsureTransaction,
                "dbo.uspIntelligentSend_ExistsRefundInDeliveryReport @intelligentSendId, @smsRouteId, @errorMessage out, @result out",
                intelligentSendIdParameter, smsRouteIdParameter, errorMessageParameter, resultParameter);

            errorMessage = (string)errorMessageParameter.Value;
            return (bool)resultParameter.Value;
        }

        /// <summary>
        /// Loads the entity through the base `GetByID`, changes its SIM card provider and saves.
        /// `SaveChanges` writes every pending change in the shared context, so the result is true
        /// if any row at all was written.
        /// </summary>
        public bool UpdateSimCardSmsProvider(int id, SimCardSmsProvider smsProvider)
        {
            GetByID(id).SimCardDeviceSender = smsProvider;
            return context.SaveChanges() > 0;
        }

        public bool HasDublicateContent(int id)
        {
            var idParameter = new SqlParameter
            {
                ParameterName = "id",
                Value = id
            };
            var resultParameter = new SqlParameter
            {
                ParameterName = "result",
                Value = false,
                Direction = ParameterDirection.Output
            };

            context.Database.ExecuteSqlCommand(  "dbo.uspIntelligentSend_CheckExistDublicateContent @id, @result out ", idParameter, resultParameter);

            return (bool)resultParameter.Value;
        }
    }
}
