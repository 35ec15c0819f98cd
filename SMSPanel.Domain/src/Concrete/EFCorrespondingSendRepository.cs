/*
 * Wraps SQL Server stored procedures and a few hand-built SQL batches for bulk sends and their
 * detail rows, all run through the Entity Framework context inherited from EFRepository. Each
 * method follows the same path: it builds SqlParameter objects from its arguments, runs one
 * command through context.Database, and reads any output parameters back into return values or out
 * arguments. Results come from output parameters only after the command has run, and from SqlQuery
 * result sets only once they are enumerated. The methods cover creating sends (from an Excel
 * import table, a web service call or a RabbitMQ message), paging and listing them, cost
 * calculation, status and delivery-report flags, refunds and telecom black-list handling.
 */
namespace SMSPanel.Domain.Concrete
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;
    using SMSPanel.Domain.Models;
    using SMSPanel.Common.Extensions;
    using Abstract;
    using Enums;
    using Helpers;
    using System.Linq;
    using Common.Enums;

    /// <summary>
    /// Adds procedure-backed and route-specific operations on top of the generic CorrespondingSend
    /// repository; no method keeps state of its own, so every call works only through the shared
    /// inherited context and whatever connection it holds.
    /// </summary>
    public class EFCorrespondingSendRepository : EFRepository<CorrespondingSend>, ICorrespondingSendRepository
    {
        public EFCorrespondingSendRepository(ISmsPanelContext smsPanelContext) : base(smsPanelContext)
        {
        }

        /// <summary>
        /// Sends the numbers as a table-valued parameter with the send id and returns true once the
        /// procedure completes; a failure comes back as an exception, never as false.
        /// </summary>
        public bool CorrespondingSend_UpdateTelecomBlackListStatus(int id, IEnumerable<string> numbers)
        {
            try
            {
                SqlParameter correspondingSendId = new SqlParameter { ParameterName = "correspondingSendId", Value = id };

                // The single "Number" column must match the shape of
                // dbo.MobileNumberArrayTableType; one row is added per input number, duplicates
                // are kept, an empty sequence sends an empty table, and a null sequence throws at
                // the foreach.
                DataTable dataTable = new DataTable();
                dataTable.Columns.Add("Number", typeof(string));
                foreach (var number in numbers)
                {
                    dataTable.Rows.Add(number);
                }

                SqlParameter numbersParameter = new SqlParameter
                {
                    ParameterName = "numbers",
                    SqlDbType = System.Data.SqlDbType.Structured,
                    TypeName = "dbo.MobileNumberArrayTableType",
                    Value = dataTable
                };


                // The placeholders in the command text are bound to the SqlParameter objects by
                // parameter name.
                context.Database.ExecuteSqlCommand("dbo.uspCorrespondingSend_UpdateTelecomBlackListStatus @correspondingSendId, @numbers", correspondingSendId, numbersParameter);
                return true;

            }
            catch (Exception)
            {
                // A bare throw rethrows the original exception with its stack trace, so the caller
                // sees the same error the database call raised.
                throw;
            }

        }

        /// <summary>
        /// Runs the sender-number change without reading any result, so an itemId that matches
        /// nothing is not reported back to the caller.
        /// </summary>
        public void ChangeSender(int itemId, string newSenderNumber)
        {
            SqlParameter itemIdParameter = new SqlParameter { ParameterName = "itemId", Value = itemId };
            SqlParameter newSenderNumberParameter = new SqlParameter { ParameterName = "newSenderNumber", Value = newSenderNumber };
            context.Database.ExecuteSqlCommand("dbo.uspCorrespondingSend_ChangeSenderNumber @itemId, @newSenderNumber", itemIdParameter, newSenderNumberParameter);
        }

        public IEnumerable<SMSInOutBox> GetSmsInOutBoxById(int id)
        {
            SqlParameter correspondingSendId = new SqlParameter { ParameterName = "correspondingSendId", Value = id };
            // SqlQuery is deferred; ToList below runs it at once, so the returned list no longer
            // needs the context or its connection.
            var result = context.Database.SqlQuery<SMSInOutBox>("dbo.uspCorrespondingSendDetails_GetAll @correspondingSendId", correspondingSendId);
            return result.ToList();
        }

        /// <summary>
        /// Returns one page of the user's sends and, through totalRecordsCount, the total number of
        /// matching rows as reported by the procedure's output parameter.
        /// </summary>
        public IEnumerable<CorrespondingSendList> List(int userId, int pageNumber, int pageSize, string query, out int totalRecordsCount)
        {
            // A null or empty search becomes "" and is then lowercased, so the procedure always
            // gets a string and never NULL; for example, null gives "", and "Abc" gives the
            // RemoveInvalidChar result of "Abc" in lower case.
            query = !string.IsNullOrEmpty(query) ? Helper.RemoveInvalidChar(query) : "";
            query = query.ToLower();
            SqlParameter userIdParameter = new SqlParameter { ParameterName = "userId", Value = userId };
            SqlParameter pageNumberParameter = new SqlParameter { ParameterName = "pageNumber", Value = pageNumber };
            SqlParameter pageSizeParameter = new SqlParameter { ParameterName = "pageSize", Value = pageSize };
            SqlParameter queryParameter = new SqlParameter { ParameterName = "query", Value = query };
            // The output starts at 0 and is overwritten by the procedure once the command
            // finishes.
            SqlParameter totalRecordsCountParameter = new SqlParameter { ParameterName = "totalRecordsCount", Value = 0, Direction = ParameterDirection.Output };
            // ToList must run before the output is read: SQL Server sends output parameter values
            // only after the result set has been fully read, so reading Value earlier would not
            // yet give the procedure's count.
            var result = context.Database.SqlQuery<CorrespondingSendList>("dbo.uspCorrespondingSend_List @userId, @pageNumber, @pageSize, @query, @totalRecordsCount out", userIdParameter, pageNumberParameter, pageSizeParameter, queryParameter, totalRecordsCountParameter).ToList();
            // A NULL from the procedure would arrive as DBNull.Value and make this cast throw.
            totalRecordsCount = (int)totalRecordsCountParameter.Value;
            return result;
        }

        /// <summary>
        /// Same paging and output-count pattern as List, but for the detail rows of one send;
        /// getAll is passed through unchanged, and its effect on paging is decided by the
        /// procedure.
        /// </summary>
        public IEnumerable<CorrespondingSendDetailList> DetailList(int id, int pageNumber, int pageSize, string query, bool getAll, out int totalRecordsCount)
        {
            query = !string.IsNullOrEmpty(query) ? Helper.RemoveInvalidChar(query) : "";
            query = query.ToLower();
            SqlParameter correspondingSendId = new SqlParameter { ParameterName = "correspondingSendId", Value = id };
            SqlParameter pageNumberParameter = new SqlParameter { ParameterName = "pageNumber", Value = pageNumber };
            SqlParameter pageSizeParameter = new SqlParameter { ParameterName = "pageSize", Value = pageSize };
            SqlParameter getAllParameter = new SqlParameter { ParameterName = "getAll", Value = getAll };
            SqlParameter queryParameter = new SqlParameter { ParameterName = "query", Value = query };
            SqlParameter totalRecordsCountParameter = new SqlParameter { ParameterName = "totalRecordsCount", Value = 0, Direction = ParameterDirection.Output };
            // The placeholder order in the text (getAll before pageNumber) differs from the
            // argument order, which works because the parameters are bound by name.
            var result = context.Database.SqlQuery<CorrespondingSendDetailList>("dbo.uspCorrespondingSendDetails_List  @correspondingSendId, @getAll, @pageNumber, @pageSize, @query, @totalRecordsCount out", correspondingSendId, getAllParameter, pageNumberParameter, pageSizeParameter, queryParameter, totalRecordsCountParameter).ToList();
            totalRecordsCount = (int)totalRecordsCountParameter.Value;
            return result;
        }

        public bool CorrespondingSendFromExcelFile(int userId, int senderLineId, SMSStatus status, DateTime actionDateTime,
            string title, string tableName, string creatorIp, bool allowDuplicate, out int correspondingSendId, out string errorMessage)
        {
            SqlParameter userIdParameter = new SqlParameter { ParameterName = "userId", Value = userId };
            SqlParameter senderLineParameter = new SqlParameter { ParameterName = "senderLineId", Value = senderLineId };
            // The status goes in as a plain int cast of the enum here, while UpdateStatus sends
            // status.GetValue().
            SqlParameter statusParameter = new SqlParameter { ParameterName = "status", Value = (int)status };
            SqlParameter tableNameParameter = new SqlParameter { ParameterName = "tableName", Value = tableName };
            SqlParameter titleParameter = new SqlParameter { ParameterName = "title", Value = title };
            SqlParameter creatorIpParameter = new SqlParameter { ParameterName = "creatorIP", Value = creatorIp };
            SqlParameter allowDuplicateParameter = new SqlParameter { ParameterName = "allowDuplicate", Value = allowDuplicate };
            SqlParameter actionDateTimeParameter = new SqlParameter { ParameterName = "actionDateTime", Value = actionDateTime };
            SqlParameter correspondingSendIdParameter = new SqlParameter { ParameterName = "correspondingSendId", Value = 0, Direction = System.Data.ParameterDirection.Output };
            // @result starts as true and @correspondingSendId as 0; both are overwritten by
            // whatever the procedure sets.
            SqlParameter resultParameter = new SqlParameter { ParameterName = "result", Value = true, Direction = System.Data.ParameterDirection.Output };
            // A string output parameter needs an explicit Size, because its initial empty value
            // would give it size 0; messages longer than 1000 characters come back truncated.
            SqlParameter errorMessageParameter = new SqlParameter { ParameterName = "errorMessage", Value = string.Empty, Size = 1000, Direction = System.Data.ParameterDirection.Output };

            this.context.Database.ExecuteSqlCommand("dbo.uspCorrespondingSend_Insert @userId, @senderLineId, @title, @allowDuplicate, @tableName, @creatorIP, @status, @actionDateTime, @correspondingSendId out, @result out, @errorMessage out", userIdParameter, senderLineParameter, titleParameter, allowDuplicateParameter, tableNameParameter, creatorIpParameter, statusParameter, actionDateTimeParameter, correspondingSendIdParameter, resultParameter, errorMessageParameter);

            // This direct cast throws if the procedure leaves errorMessage NULL; the web service
            // variants use ToString instead, which turns DBNull into "".
            errorMessage = (string)errorMessageParameter.Value;
            correspondingSendId = (int)correspondingSendIdParameter.Value;
            return (bool)resultParameter.Value;
        }
        
        /// <summary>
        /// Changes the send's status; a null or empty description is sent as DBNull, so the
        /// procedure sees NULL rather than an empty string in both cases.
        /// </summary>
        public void UpdateStatus(int id, SMSStatus status, string description = null)
        {
            SqlParameter correspondingSendId = new SqlParameter { ParameterName = "correspondingSendId", Value = id };
            SqlParameter descriptionParameter = new SqlParameter { ParameterName = "description", Value = (!string.IsNullOrEmpty(description)) ? (object)description : DBNull.Value };
            SqlParameter statusParameter = new SqlParameter { ParameterName = "status", Value = status.GetValue() };
            context.Database.ExecuteSqlCommand("dbo.uspCorrespondingSend_UpdateStatus @correspondingSendId, @description, @status", correspondingSendId, descriptionParameter, statusParameter);

        }


        public IEnumerable<CorrespondingSendWaitForClacCostList> GetWaitForClacCostList(int userId, int batchCount)
        {
            SqlParameter userIdParameter = new SqlParameter { ParameterName = "userId", Value = userId };
            SqlParameter batchCountParameter = new SqlParameter { ParameterName = "count", Value = batchCount };
            // The query is returned without being run; it executes when the caller enumerates it,
            // runs the procedure again on each enumeration, and needs the context to be alive at
            // that moment. batchCount is passed to the procedure as @count.
            return context.Database.SqlQuery<CorrespondingSendWaitForClacCostList>("dbo.uspCorrespondingSend_WaitForClacCostList @userId, @count", userIdParameter, batchCountParameter);
        }

        public IEnumerable<CorrespondingSendDetailListForCalcCost> GetDetailListForCalcCost(int id, int batchCount)
        {
            SqlParameter correspondingSendIdParameter = new SqlParameter { ParameterName = "correspondingSendId", Value = id };
            SqlParameter batchCountParameter = new SqlParameter { ParameterName = "count", Value = batchCount };
            // Deferred in the same way as GetWaitForClacCostList; @count limits the batch as the
            // procedure defines.
            return context.Database.SqlQuery<CorrespondingSendDetailListForCalcCost>("dbo.uspCorrespondingSend_GetDetailListForCalcCost @correspondingSendId, @count", correspondingSendIdParameter, batchCountParameter);
        }

        public bool CalcSmsCostIsDone(int id)
        {
            SqlParameter correspondingSendId = new SqlParameter { ParameterName = "correspondingSendId", Value = id };
            SqlParameter resultParameter = new SqlParameter { ParameterName = "result", Value = false, Direction = ParameterDirection.Output };
            context.Database.ExecuteSqlCommand("dbo.uspCorrespondingSend_CalcSmsCostIsDone @correspondingSendId, @result out", correspondingSendId, resultParameter);
            return (bool)resultParameter.Value;
        }

        public decimal GetNotSentDetailsCost(int id)
        {
            SqlParameter correspondingSendId = new SqlParameter { ParameterName = "correspondingSendId", Value = id };
            // The money output needs an explicit SqlDbType, Precision 19 and Scale 4 so that the
            // fractional part comes back intact as a decimal instead of being inferred from the
            // initial int 0.
            SqlParameter resultParameter = new SqlParameter { ParameterName = "result", SqlDbType = SqlDbType.Money, Precision = 19, Scale = 4, Value = 0, Direction = ParameterDirection.Output };
            context.Database.ExecuteSqlCommand("dbo.uspCorrespondingSend_GetNotSentSmsCost @correspondingSendId, @result out", correspondingSendId, resultParameter);
            return (decimal)resultParameter.Value;
        }

        /// <summary>
        /// Lets the procedure advance the retry state and returns the retry count it reports back.
        /// </summary>
        public int UpdateRetry(int id)
        {
            SqlParameter correspondingSendIdParameter = new SqlParameter { ParameterName = "correspondingSendId", Value = id };
            SqlParameter retryCountParameter = new SqlParameter { ParameterName = "retryCount", Value = 0, Direction = ParameterDirection.Output };
            context.Database.ExecuteSqlCommand("dbo.uspCorrespondingSend_UpdateRetry @correspondingSendId, @retryCount out", correspondingSendIdParameter, retryCountParameter);
            return (int)retryCountParameter.Value;
        }

        /// <summary>
        /// Same money-output pattern as GetNotSentDetailsCost, for the procedure that totals failed
        /// messages.
        /// </summary>
        public decimal GetFailedSmsCost(int id)
        {
            SqlParameter correspondingSendId = new SqlParameter { ParameterName = "correspondingSendId", Value = id };
            SqlParameter resultParameter = new SqlParameter { ParameterName = "result", SqlDbType = SqlDbType.Money, Precision = 19, Scale = 4, Value = 0, Direction = ParameterDirection.Output };
            context.Database.ExecuteSqlCommand("dbo.uspCorrespondingSend_GetFailedSmsCost @correspondingSendId, @result out", correspondingSendId, resultParameter);
            return (decimal)resultParameter.Value;
        }

        /// <summary>
        /// Returns the procedure's count of details not yet sent; the result parameter is inferred
        /// as int from its initial 0.
        /// </summary>
        public int GetNotSentDetailsCount(int id)
        {
            SqlParameter correspondingSendId = new SqlParameter { ParameterName = "correspondingSendId", Value = id };
            SqlParameter resultParameter = new SqlParameter { ParameterName = "result", Value = 0, Direction = ParameterDirection.Output };
            context.Database.ExecuteSqlCommand("dbo.uspCorrespondingSend_GetNotSentSmsCount @correspondingSendId, @result out", correspondingSendId, resultParameter);
            return (int)resultParameter.Value;
        }

        /// <summary>
        /// Same pattern as GetNotSentDetailsCount, for failed details.
        /// </summary>
        public int GetFailedDetailsCount(int id)
        {
            SqlParameter correspondingSendId = new SqlParameter { ParameterName = "correspondingSendId", Value = id };
            SqlParameter resultParameter = new SqlParameter { ParameterName = "result", Value = 0, Direction = ParameterDirection.Output };
            context.Database.ExecuteSqlCommand("dbo.uspCorrespondingSend_GetFailedSmsCount @correspondingSendId, @result out", correspondingSendId, resultParameter);
            return (int)resultParameter.Value;
        }

        /// <summary>
        /// Counts a send's detail rows that count as blocked for the given route, by building a SQL
        /// batch in which only the WHERE filter changes per route; id and the enum values are
        /// numbers, so they are placed in the text as digits.
        /// </summary>
        public int GetBlockedDetailsCount(int id, TariffPriceRefundCostType refundCostType, SMSRoutes smsRoutes)
        {
            // The WHERE clause ends with a space so that the route filter appended below joins as
            // " and (...)".
            string query = $"select " +
           $"   count(*) " +
           $"from " +
           $"\tdbo.SMSInOutBox s " +
           $"\tinner join dbo.CorrespondingSendDetails c on c.SMSInOutBox_ID = s.ID " +
           $"\tinner join SMSInOutBoxDetails d on d.SMSInOutBox_ID = s.ID " +
           $"where " +
           $"\t(c.CorrespondingSend_ID = {id}) ";
            // For example, id 42 with SMSIR gives "... where (c.CorrespondingSend_ID = 42) and
            // (d.SendStatus = n)", where n is the value GetValue returns for
            // SMSSendStatus.BlockList.
            switch (smsRoutes)
            {
                case SMSRoutes.Rahyab:
                    query += $"and (d.Delivery in ({RahyabSMSDelivery.Check_Error.GetValue()}))";
                    break;
                case SMSRoutes.SMSIR:
                    query += $"and (d.SendStatus = {SMSSendStatus.BlockList.GetValue()})";
                    break;
                case SMSRoutes.Asanak:
                    query += $"and ((d.SendStatus = {SMSSendStatus.BlockList.GetValue()}) or (d.Delivery = {AsanakSmsDelivery.TelecomsWasNotDelivered.GetValue()}))";
                    break;
                case SMSRoutes.SLS:
                    // For SLS the refund type selects the filter: any type other than Credit
                    // counts the BlackList and Canceled delivery values, while Credit uses the
                    // literal delivery range and operator check written here, or a RefId of '-1'.
                    query = refundCostType != TariffPriceRefundCostType.Credit ? query + $"and (d.Delivery in ({SlsSmsDelivery.BlackList.GetValue()}, {SlsSmsDelivery.Canceled.GetValue()}))" : query + "and (d.Delivery > 0 and d.Delivery < 100) and (((d.Delivery != 48 ) and (dbo.ufnGetMobileOperator(d.Number) = 1)) or (d.RefId = N'-1'))";
                    break;
                case SMSRoutes.SimCard:
                    query += $"and (d.Delivery in ({SimCardSmsDelivery.Rejected.GetValue()}, {SimCardSmsDelivery.ErrorInSend.GetValue()}))";
                    break;
                case SMSRoutes.RPG:
                    // For RPG the choice is reversed: Credit counts Failed deliveries that pass
                    // the operator check, or a RefId of '-1'; any other refund type counts only
                    // rows with RefId '-1'.
                    query += refundCostType == TariffPriceRefundCostType.Credit ? $"and (((d.Delivery = {RpgSmsDelivery.Failed.GetValue()}) and (dbo.ufnGetMobileOperator(d.Number) = 1)) or (d.RefId = N'-1'))" : $"and (d.RefId = N'-1')";
                    break;

                default:
                    // Routes without a case throw before any SQL is sent.
                    throw new NotImplementedException();
            }
            // count(*) always returns exactly one row, so SingleOrDefault yields that count, which
            // is 0 when no row matches.
            return context.Database.SqlQuery<int>(query).SingleOrDefault();
        }

        /// <summary>
        /// Sums the Cost of the same blocked detail rows that GetBlockedDetailsCount counts,
        /// returning 0 when there are none.
        /// </summary>
        public decimal GetBlockedDetailsCost(int id, TariffPriceRefundCostType refundCostType, SMSRoutes smsRoutes)
        {
            // The sum is assigned to @cost and does not produce a result set, so the only rows the
            // batch returns come from the final select appended below.
            string query = $"declare @cost money " +
           $"select " +
           $"   @cost = sum(d.Cost) " +
           $"from " +
           $"    dbo.SMSInOutBox s " +
           $"    inner join dbo.CorrespondingSendDetails c on c.SMSInOutBox_ID = s.ID " +
           $"    inner join SMSInOutBoxDetails d on d.SMSInOutBox_ID = s.ID " +
           $"where " +
           $"    (c.CorrespondingSend_ID = {id}) ";
            var QueryBuilder = new System.Text.StringBuilder();
            QueryBuilder.Append(query);
            // These route filters repeat those in GetBlockedDetailsCount, so a change to one
            // route's condition has to be made in both places for the count and the cost to cover
            // the same rows.
            switch (smsRoutes)
            {
                case SMSRoutes.Rahyab:
                    QueryBuilder.Append($"and (d.Delivery in ({RahyabSMSDelivery.Check_Error.GetValue()}))");
                    break;
                case SMSRoutes.SMSIR:
                    QueryBuilder.Append($"and (d.SendStatus = {SMSSendStatus.BlockList.GetValue()})");
                    break;
                case SMSRoutes.Asanak:
                    QueryBuilder.Append($"and ((d.SendStatus = {SMSSendStatus.BlockList.GetValue()}) or (d.Delivery = {AsanakSmsDelivery.TelecomsWasNotDelivered.GetValue()}))");
                    break;
                case SMSRoutes.SLS:
                    QueryBuilder.Append(refundCostType != TariffPriceRefundCostType.Credit ? $"and (d.Delivery in ({SlsSmsDelivery.BlackList.GetValue()}, {SlsSmsDelivery.Canceled.GetValue()}))" : "and (d.Delivery > 0 and d.Delivery < 100) and (((d.Delivery != 48 ) and (dbo.ufnGetMobileOperator(d.Number) = 1)) or (d.RefId = N'-1'))");
                    break;
                case SMSRoutes.SimCard:
                    QueryBuilder.Append($"and (d.Delivery in ({SimCardSmsDelivery.Rejected.GetValue()}, {SimCardSmsDelivery.ErrorInSend.GetValue()}))");
                    break;
                case SMSRoutes.RPG:
                    QueryBuilder.Append(refundCostType == TariffPriceRefundCostType.Credit ? $"and (((d.Delivery = {RpgSmsDelivery.Failed.GetValue()}) and (dbo.ufnGetMobileOperator(d.Number) = 1)) or (d.RefId = N'-1'))" : $"and (d.RefId = N'-1')");
                    break;

                default:
                    // As in the count query, a route without a case throws before the batch runs.
                    throw new NotImplementedException();
            }


            // The newline separates the end of the filtered select from the final select
            // statement.
            QueryBuilder.Append("\n");
            // sum over zero rows yields NULL, so isnull turns that case into 0; for example, a
            // send with no blocked rows returns 0 instead of failing on a NULL decimal.
            QueryBuilder.Append("select isnull(@cost, 0)");

            return context.Database.SqlQuery<decimal>(QueryBuilder.ToString()).SingleOrDefault();
        }

        public bool SetRefundProcess(int id, bool isDone)
        {
            SqlParameter correspondingSendId = new SqlParameter { ParameterName = "correspondingSendId", Value = id };
            SqlParameter isDoneParameter = new SqlParameter { ParameterName = "isDone", Value = isDone };
            SqlParameter canRefundCost = new SqlParameter { ParameterName = "canRefundCost", Value = false, Direction = ParameterDirection.Output };
            context.Database.ExecuteSqlCommand("dbo.uspCorrespondingSend_SetRefundProcess @correspondingSendId, @isDone, @canRefundCost out", correspondingSendId, isDoneParameter, canRefundCost);
            return (bool)canRefundCost.Value;
        }

        public bool DeliveryReportIsDone(int id)
        {
            SqlParameter correspondingSendId = new SqlParameter { ParameterName = "correspondingSendId", Value = id };
            SqlParameter resultParameter = new SqlParameter { ParameterName = "result", Value = false, Direction = ParameterDirection.Output };
            context.Database.ExecuteSqlCommand("dbo.uspCorrespondingSend_DeliveryReportIsDone @correspondingSendId, @result out", correspondingSendId, resultParameter);
            return (bool)resultParameter.Value;
        }

        /// <summary>
        /// Stores the delivery-report flag and reads nothing back.
        /// </summary>
        public void SetDeliveryReportRequest(int id, bool deliveryReportRequested)
        {
            SqlParameter correspondingSendId = new SqlParameter { ParameterName = "correspondingSendId", Value = id };
            SqlParameter deliveryReportRequestedParameter = new SqlParameter { ParameterName = "deliveryReportRequested", Value = deliveryReportRequested };
            context.Database.ExecuteSqlCommand("dbo.uspCorrespondingSend_SetDeliveryReportRequest @correspondingSendId, @deliveryReportRequested", correspondingSendId, deliveryReportRequestedParameter);
        }

        public bool Cancel(int id)
        {
            SqlParameter correspondingSendId = new SqlParameter { ParameterName = "correspondingSendId", Value = id };
            SqlParameter resultParameter = new SqlParameter { ParameterName = "result", Value = false, Direction = ParameterDirection.Output };
            context.Database.ExecuteSqlCommand("dbo.uspCorrespondingSend_Cancel @correspondingSendId, @result out", correspondingSendId, resultParameter);
            return (bool)resultParameter.Value;
        }

        /// <summary>
        /// Creates a send from a web service request; mobileMessageCosts is passed as a
        /// table-valued parameter and must have the columns of dbo.MobileMessageCostTableType, or
        /// the command fails.
        /// </summary>
        public bool CorrespondingSendFromWebService(int userId, string senderNumber, string creatorIp, DataTable mobileMessageCosts, out int correspondingSendId, out string errorMessage)
        {
            SqlParameter userIdParameter = new SqlParameter("userId", userId);
            SqlParameter senderNumberParameter = new SqlParameter("senderNumber", senderNumber);
            SqlParameter creatorIpParameter = new SqlParameter("creatorIp", creatorIp);
            SqlParameter dataParameter = new SqlParameter("data", SqlDbType.Structured) { Value = mobileMessageCosts, TypeName = "dbo.MobileMessageCostTableType" };
            SqlParameter correspondingSendIdParameter = new SqlParameter { ParameterName = "correspondingSendId", Value = 0, Direction = ParameterDirection.Output };
            SqlParameter resultParameter = new SqlParameter("result", true) { Direction = ParameterDirection.Output };
            // Same explicit Size of 1000 as in the Excel variant, so the string output can be
            // returned at all and longer messages are truncated.
            SqlParameter errorMessageParameter = new SqlParameter("errorMessage", string.Empty) { Direction = ParameterDirection.Output, Size = 1000 };
            this.context.Database.ExecuteSqlCommand("dbo.uspCorrespondingSend_WebService_Insert @userId, @senderNumber, @creatorIP, @data, @correspondingSendId out, @result out, @errorMessage out", userIdParameter, senderNumberParameter, creatorIpParameter, dataParameter, correspondingSendIdParameter, resultParameter, errorMessageParameter);

            correspondingSendId = (int)correspondingSendIdParameter.Value;
            // ToString maps a NULL message (DBNull) to "" instead of throwing.
            errorMessage = errorMessageParameter.Value.ToString();
            return (bool)resultParameter.Value;
        }

        /// <summary>
        /// Same as CorrespondingSendFromWebService, but also passes the long rabbitId to a separate
        /// insert procedure; outputs are read the same way.
        /// </summary>
        public bool CorrespondingSendFromRabbitMq(int userId, long rabbitId, string senderNumber, string creatorIp, DataTable mobileMessageCosts, out int correspondingSendId, out string errorMessage)
        {
            SqlParameter userIdParameter = new SqlParameter("userId", userId);
			SqlParameter rabbitIdParameter = new SqlParameter("rabbitId", rabbitId);
			SqlParameter senderNumberParameter = new SqlParameter("senderNumber", senderNumber);
            SqlParameter creatorIpParameter = new SqlParameter("creatorIp", creatorIp);
            SqlParameter dataParameter = new SqlParameter("data", SqlDbType.Structured) { Value = mobileMessageCosts, TypeName = "dbo.MobileMessageCostTableType" };
            SqlParameter correspondingSendIdParameter = new SqlParameter { ParameterName = "correspondingSendId", Value = 0, Direction = ParameterDirection.Output };
            SqlParameter resultParameter = new SqlParameter("result", true) { Direction = ParameterDirection.Output };
            SqlParameter errorMessageParameter = new SqlParameter("errorMessage", string.Empty) { Direction = ParameterDirection.Output, Size = 1000 };
            
            this.context.Database.ExecuteSqlCommand("dbo.uspCorrespondingSend_WebService_InsertWithRabbitId @userId,@rabbitId, @senderNumber, @creatorIP, @data, @correspondingSendId out, @result out, @errorMessage out", userIdParameter, rabbitIdParameter, senderNumberParameter, creatorIpParameter, dataParameter, correspondingSendIdParameter, resultParameter, errorMessageParameter);

            correspondingSendId = (int)correspondingSendIdParameter.Value;
            errorMessage = errorMessageParameter.Value.ToString();
            return (bool)resultParameter.Value;
        }

        public IEnumerable<SmsInOutBoxDetailDeliveryAndNumber> GetSmsInOutBoxDetailDeliveryAndNumber(int id)
        {
            SqlParameter correspondingSendId = new SqlParameter { ParameterName = "correspondingSendId", Value = id };
            // Deferred: the procedure runs only when the result is enumerated, and again on each
            // enumeration.
            return context.Database.SqlQuery<SmsInOutBoxDetailDeliveryAndNumber>("dbo.uspCorrespondingSend_GetSmsInOutBoxDeliveryAndNumber @correspondingSendId", correspondingSendId);
        }

        public bool DetailsCostIsDoneRight(int id)
        {
            SqlParameter correspondingSendId = new SqlParameter { ParameterName = "correspondingSendId", Value = id };
            SqlParameter resultParameter = new SqlParameter { ParameterName = "result", Value = false, Direction = ParameterDirection.Output };
            context.Database.ExecuteSqlCommand("dbo.uspCorrespondingSend_DetailsCostIsDoneRight @correspondingSendId, @result out", correspondingSendId, resultParameter);
            return (bool)resultParameter.Value;
        }

        /// <summary>
        /// Reports the flag only; SetDecreaseCostIsDone is the method that sets it.
        /// </summary>
        public bool DecreaseCostIsDone(int id)
        {
            SqlParameter correspondingSendId = new SqlParameter { ParameterName = "correspondingSendId", Value = id };
            SqlParameter resultParameter = new SqlParameter { ParameterName = "result", Value = false, Direction = ParameterDirection.Output };
            context.Database.ExecuteSqlCommand("dbo.uspCorrespondingSend_DecreaseCostIsDone @correspondingSendId, @result out", correspondingSendId, resultParameter);
            return (bool)resultParameter.Value;
        }
        public bool SetDecreaseCostIsDone(int id)
        {
            SqlParameter correspondingSendId = new SqlParameter { ParameterName = "correspondingSendId", Value = id };
            SqlParameter resultParameter = new SqlParameter { ParameterName = "result", Value = false, Direction = ParameterDirection.Output };
            context.Database.ExecuteSqlCommand("dbo.uspCorrespondingSend_SetDecreaseCostIsDone @correspondingSendId, @result out", correspondingSendId, resultParameter);
            return (bool)resultParameter.Value;
        }

        public IEnumerable<string> GetNumbers(int id)
        {
            SqlParameter correspondingSendId = new SqlParameter { ParameterName = "correspondingSendId", Value = id };
            // Deferred query that yields one string per row returned by the procedure.
            return context.Database.SqlQuery<string>("dbo.uspCorrespondingSendDetails_GetNumbers @correspondingSendId", correspondingSendId);
        }

        /// <summary>
        /// Asks the procedure to create a new send for the given numbers, built from send id; the
        /// success flag is returned and the new id comes through newCorrespondingId.
        /// </summary>
        public bool GenerateNewForSendTelecomBlackList(int id, DateTime actionDateTime, IEnumerable<string> numbers, bool sendBlackListViaServiceLine, out int newCorrespondingId)
        {
            SqlParameter correspondingSendId = new SqlParameter { ParameterName = "correspondingSendId", Value = id };
            SqlParameter actionDateTimeParameter = new SqlParameter { ParameterName = "actionDateTime", Value = actionDateTime };

            // Same single-column "Number" table as in
            // CorrespondingSend_UpdateTelecomBlackListStatus; an empty sequence sends no rows.
            DataTable dataTable = new DataTable();
            dataTable.Columns.Add("Number", typeof(string));
            foreach (var number in numbers)
            {
                dataTable.Rows.Add(number);
            }
            SqlParameter numbersParameter = new SqlParameter
            {
                ParameterName = "numbers",
                SqlDbType = SqlDbType.Structured,
                TypeName = "dbo.MobileNumberArrayTableType",
                Value = dataTable
            };

            // The service-line choice is sent explicitly as a bit.
            SqlParameter sendBlackListViaServiceLineParameter = new SqlParameter { ParameterName = "sendBlackListViaServiceLine", SqlDbType = SqlDbType.Bit, Value = sendBlackListViaServiceLine };
            SqlParameter resultParameter = new SqlParameter { ParameterName = "result", DbType = DbType.Boolean, Value = false, Direction = ParameterDirection.Output };
            SqlParameter newCorrespondingIdParameter = new SqlParameter { ParameterName = "newCorrespondingId", DbType = DbType.Int32, Value = false, Direction = ParameterDirection.Output };
            // The arguments are in a different order from the placeholders, which works because
            // SqlParameter values are bound by name.
            context.Database.ExecuteSqlCommand("dbo.uspCorrespondingSend_GenerateNewForSendTelecomBlackList @correspondingSendId, @actionDateTime, @numbers, @sendBlackListViaServiceLine, @result out, @newCorrespondingId out", correspondingSendId, numbersParameter, actionDateTimeParameter, sendBlackListViaServiceLineParameter, resultParameter, newCorrespondingIdParameter);
            // If the procedure leaves the id NULL, Value is DBNull, ToString gives "", and
            // TryParse sets newCorrespondingId to 0 instead of throwing.
            int.TryParse(newCorrespondingIdParameter.Value.ToString(), out newCorrespondingId);

            return (bool)resultParameter.Value;
        }

        public IEnumerable<SmsOutboxDetailIdAndMobileModel> GetRahyabSentAndNotDeliveredByRefId(int correspondingSendId, string refId)
        {
            SqlParameter correspondingSendParameter = new SqlParameter { ParameterName = "correspondingSendId", Value = correspondingSendId };
            var refIdParameter = new SqlParameter { ParameterName = "refId", Value = refId };

            // Returned without ToList, so the procedure runs when the caller enumerates it, with
            // the refId filter applied by the procedure.
            var result = context.Database.SqlQuery<SmsOutboxDetailIdAndMobileModel>("dbo.uspCorrespondingSend_GetRahyabSentAndNotDeliveredByRefId @correspondingSendId, @refId", correspondingSendParameter, refIdParameter);
            return result;
        }


        public void DoManualRollbackSmsInOutBoxDetails(int id)
        {
            SqlParameter correspondingSendId = new SqlParameter { ParameterName = "correspondingSendId", Value = id };

            // Runs the manual rollback procedure for the send's detail rows and reads nothing
            // back.
            this.context.Database.ExecuteSqlCommand("dbo.usp_Manual_RollbackSMSInOutBoxDetailsOfCorrespondingSend @correspondingSendId", correspondingSendId);
        }

        public int CheckCorrespondingSendRefundIsDone(int id)
        {
            SqlParameter correspondingSendId = new SqlParameter { ParameterName = "correspondingSendId", Value = id };
            SqlParameter resultParameter = new SqlParameter { ParameterName = "result", DbType = DbType.Int32, Value = 0, Direction = ParameterDirection.Output };
            context.Database.ExecuteSqlCommand("dbo.uspTransactions_CheckCorrespondingSendRefundIsDone @correspondingSendId, @result out", correspondingSendId, resultParameter);
            return (int)resultParameter.Value;
        }
        /// <summary>
        /// Updates the delivery value of the send's SLS details that match refId, as one batch in
        /// the procedure.
        /// </summary>
        public void UpdateBatchSlsDeliveryForNoCredit(int id, string refId, int delivery)
        {
            SqlParameter correspondingSendIdParameter = new SqlParameter { ParameterName = "correspondingSendId", Value = id };
            SqlParameter refIdParameter = new SqlParameter { ParameterName = "refId", Value = refId };
            SqlParameter deliveryParameter = new SqlParameter { ParameterName = "delivery", Value = delivery };

            context.Database.ExecuteSqlCommand("dbo.uspCorrespondingSend_UpdateBatchSlsDeliveryForNoCredit @correspondingSendId, @refId, @delivery", correspondingSendIdParameter, refIdParameter, deliveryParameter);
        }

        /// <summary>
        /// Checks, for the given route, whether a refund is found in the delivery report; the route
        /// goes in as its GetValue number.
        /// </summary>
        public bool ExistsRefundInDeliveryReport(int id, SMSRoutes smsRouteId, out string errorMessage)
        {
            SqlParameter correspondingSendId = new SqlParameter { ParameterName = "correspondingSendId", Value = id };
            SqlParameter smsRouteIdParameter = new SqlParameter { ParameterName = "smsRouteId", Value = smsRouteId.GetValue() };
            // Only 100 characters are allowed here, so longer messages from the procedure come
            // back truncated.
            SqlParameter errorMessageParameter = new SqlParameter { ParameterName = "errorMessage", Value = string.Empty, Size = 100, Direction = ParameterDirection.Output };
            SqlParameter resultParameter = new SqlParameter { ParameterName = "result", Value = false, Direction = ParameterDirection.Output };
            context.Database.ExecuteSqlCommand("dbo.uspCorrespondingSend_ExistsRefundInDeliveryReport @correspondingSendId, @smsRouteId, @errorMessage out, @result out", correspondingSendId, smsRouteIdParameter, errorMessageParameter, resultParameter);
            // A NULL message or result would make these casts throw.
            errorMessage = (string)errorMessageParameter.Value;
            return (bool)resultParameter.Value;
        }

        public bool HasDublicateContent(int id)
        {
            SqlParameter id1 = new SqlParameter { ParameterName = "id", Value = id };
            SqlParameter result = new SqlParameter { ParameterName = "result", Value = false, Direction = ParameterDirection.Output };
            context.Database.ExecuteSqlCommand("dbo.uspCorrespondingSend_CheckExistDublicateContent @id, @result out ", id1, result);
            return (bool)result.Value;
        }
    }
}
