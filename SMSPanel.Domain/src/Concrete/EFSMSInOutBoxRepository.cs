/*
 * Reads and writes outgoing and incoming message rows, their per-number detail rows and a few
 * related tables. It serves list screens, reports and the background jobs for sending, delivery
 * and refunds. Each method packs its arguments into SqlParameter objects and then either runs a
 * stored procedure or formats integers into short SQL statements over the detail table. A
 * procedure's answer comes back as a result set, an output parameter or both. Route-specific rules
 * sit in switch statements that pick one SQL filter per route and refund cost type. Every method
 * works through the one context held by the base repository, and the self-retrying methods also
 * share counters on the instance, so an instance carries state from one call to the next.
 */
using SMSPanel.Common;
using SMSPanel.Common.Enums;
using SMSPanel.Common.Extensions;
using SMSPanel.Domain.Abstract;
using SMSPanel.Domain.Entities;
using SMSPanel.Domain.Enums;
using SMSPanel.Domain.Models;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Data.SqlClient;
using System.Linq;
using System.Threading;

namespace SMSPanel.Domain.Concrete
{
    /// <summary>
    /// Repository for outbox and inbox messages (SMSInOutBox) and their per-number details. Almost
    /// every call goes to a stored procedure through the EF context's raw SQL API with
    /// TransactionalBehavior.DoNotEnsureTransaction, so each call commits on its own unless the
    /// caller has opened a transaction.
    /// </summary>
    public class EFSMSInOutBoxRepository : EFRepository<SMSInOutBox>, ISmsInOutBoxRepository
    {
        /// <summary>
        /// Retry counters for the self-retrying methods further down. Each is an instance field, so
        /// it counts attempts across every call made through this repository instance, not per
        /// call.
        /// </summary>
        private int _UpdateOutBoxSentRetryCount;
        /// <summary>
        /// Upper bound checked by UpdateOutBoxSent. Counting the first attempt, there are at most
        /// 15 tries, one second apart.
        /// </summary>
        private int _UpdateOutBoxSentMaxRetry = 15;
        /// <summary>
        /// Attempt counter for SetRefundProcessNew. It is incremented at the start of each try
        /// inside the try block and compared with _maxRetry only after a failure.
        /// </summary>
        private int _retry = 0;
        /// <summary>
        /// Bound for SetRefundProcessNew, which waits two seconds between attempts.
        /// </summary>
        private int _maxRetry = 15;
        /// <summary>
        /// Attempt counter for SetDeliveryReportRequestNew. It is incremented before each try and
        /// set back to 0 after a call that succeeds.
        /// </summary>
        private int _setDeliveryRetry = 0;
        /// <summary>
        /// Bound for SetDeliveryReportRequestNew. That method sleeps before it checks this bound.
        /// </summary>
        private int _setDeliveryMaxRetry = 15;
        /// <summary>
        /// Attempt counter for SetDecreaseCostIsDone. It is incremented before each try and
        /// compared with _DecreaseCostMaxRetry only after a failure.
        /// </summary>
        private int _DecreaseCostRetry = 0;
        /// <summary>
        /// Bound for SetDecreaseCostIsDone. It is compared with &lt;=, so one more attempt is
        /// allowed than with the &lt; checks used by the other methods.
        /// </summary>
        private int _DecreaseCostMaxRetry = 10;

        /// <summary>
        /// The constructor only hands the given context to the base class. Every method below works
        /// through the inherited context field, so all of them share that one context and its
        /// connection.
        /// </summary>
        public EFSMSInOutBoxRepository(ISmsPanelContext smsPanelContext)
            : base(smsPanelContext)
        {
        }

        /// <summary>
        /// DbSet.Find first returns an entity this context already tracks, with no database round
        /// trip. Otherwise it queries by primary key. It returns null when no row has the id.
        /// </summary>
        public PostalCodeBankContact GetPostalCodeBankContact(int id)
        {
            return context.PostalCodeBankContacts.Find(id);
        }

        /// <summary>
        /// Returns the first contact whose City equals name, or null when there is none. The query
        /// has no order by, so when several contacts share a city, which one comes back is not
        /// fixed.
        /// </summary>
        public PostalCodeBankContact GetPostalCodeBankContactByName(string name)
        {
            return context.PostalCodeBankContacts.FirstOrDefault(f => f.City == name);
        }

        /// <summary>
        /// Loads every prefix row into memory in one query. The list is a snapshot and does not
        /// follow later changes to the table.
        /// </summary>
        public IList<NoneCapitalPrefixes> GetPrefixes()
        {
            return context.NoneCapitalPrefixes.ToList();
        }

        /// <summary>
        /// Paged listing for one user. The filters, paging values and search text go to the list
        /// procedure, rows come back mapped to SMSInOutBoxList by column name, and the total for
        /// the pager arrives through an output parameter once the rows have been read.
        /// </summary>
        public IEnumerable<SMSInOutBoxList> List(int userId, SMSDirectionType directionType, int groupId, SMSSendMethod sendMethodType, bool showDeleted, string query, bool displayCostInOutput, int pageIndex, int pageSize, out int totalRecordsCount)
        {
            // The search text is trimmed and passed through ToArabic before it reaches the
            // procedure. A null query becomes an empty string, never DBNull.
            query = (query ?? string.Empty).Trim().ToArabic();

            var userIdParam = new SqlParameter
            {
                ParameterName = "userId",
                Value = userId,
            };

            // The enum value itself is passed, so SqlClient infers the parameter type from the
            // enum's underlying integer type.
            var directionTypeParam = new SqlParameter
            {
                ParameterName = "directionType",
                Value = directionType,
            };

            // groupId, pageIndex and pageSize are passed as given. Nothing here checks their
            // range, so a zero or negative value reaches the procedure unchanged.
            var groupIdParam = new SqlParameter
            {
                ParameterName = "groupId",
                Value = groupId,
            };

            var sendMethodTypeParam = new SqlParameter
            {
                ParameterName = "sendMethodType",
                Value = sendMethodType,
            };

            // A bool value makes SqlClient infer a bit parameter, so showDeleted arrives as 0 or
            // 1.
            var showDeletedParam = new SqlParameter
            {
                ParameterName = "showDeleted",
                Value = showDeleted,
            };

            var pageIndexParam = new SqlParameter
            {
                ParameterName = "pageIndex",
                Value = pageIndex,
            };

            var pageSizeParam = new SqlParameter
            {
                ParameterName = "pageSize",
                Value = pageSize,
            };

            // After the normalisation above, query is always a non-null string, so this parameter
            // is always supplied. A null Value would have left it out of the call.
            var queryParam = new SqlParameter
            {
                ParameterName = "query",
                Value = query,
            };

            var displayCostInOutputParam = new SqlParameter
            {
                ParameterName = "displayCostInOutput",
                Value = displayCostInOutput,
            };

            // Output parameter. Its value can only be read once the result set has been fully
            // consumed, which is why ToList() comes before the read below.
            var totalRecordsCountParam = new SqlParameter
            {
                ParameterName = "totalRecordsCount",
                Value = 0,
                Direction = ParameterDirection.Output,
            };

            // ToList() materialises the rows here, because the output parameter is filled only
            // after the reader has been drained.
            var result = context.Database.SqlQuery<SMSInOutBoxList>(
                "dbo.uspSMSInOutBox_List @userId, @directionType, @groupId, @sendMethodType, @showDeleted, @query, @displayCostInOutput, @pageIndex, @pageSize, @totalRecordsCount out",
                userIdParam, directionTypeParam, groupIdParam, sendMethodTypeParam, showDeletedParam, queryParam, displayCostInOutputParam, pageIndexParam, pageSizeParam, totalRecordsCountParam).ToList();

            // A direct cast to int. It throws if the procedure leaves the output as NULL.
            totalRecordsCount = (int)totalRecordsCountParam.Value;

            // result is a List, so the caller can enumerate it many times without the procedure
            // running again.
            return result;
        }

        /// <summary>
        /// Bulk management list of the outbox. Each nullable sendable* flag becomes DBNull when
        /// null, so the procedure can tell "no filter" apart from true or false.
        /// </summary>
        public IEnumerable<SmsInOutBoxBulkManagementList> BulkManagementList(int userId, SMSStatus status, bool? sendableCandooService, bool? sendableWithArianTell, bool? sendingListWithStarNumbers, bool? sendableWithPmeli, string query, SMSSendMethod sendMethodType, int pageIndex, int pageSize, out int totalRecordsCount)
        {
            // Example of the normalisation: "  text  " is trimmed to "text" and then passed
            // through ToArabic. A null query becomes an empty string before any of that.
            query = (query ?? string.Empty).Trim().ToArabic();

            var userIdParam = new SqlParameter
            {
                ParameterName = "userId",
                Value = userId,
            };

            // The status goes through GetValue() here, while UpdateStatus casts to int. Both send
            // the numeric enum value.
            var statusParam = new SqlParameter
            {
                ParameterName = "status",
                Value = status.GetValue(),
            };

            // Each nullable route flag is a three-way filter: true, false, or DBNull for no
            // filter. The C# argument name and the SQL parameter name differ, and only the SQL
            // name has to match the call text.
            var sendableCandooServiceParam = new SqlParameter
            {
                ParameterName = "sendableWithCandoo",
                Value = sendableCandooService ?? (object)DBNull.Value,
            };

            var sendableWithArianTellParam = new SqlParameter
            {
                ParameterName = "sendableWithArianTell",
                Value = sendableWithArianTell ?? (object)DBNull.Value
            };

            // The SQL parameter name differs from the C# variable name. The SQL text below must
            // use @smsInOutBoxListWithStarNumbers.
            var sendableSendingListWithStarNumbers = new SqlParameter
            {
                ParameterName = "smsInOutBoxListWithStarNumbers",
                Value = sendingListWithStarNumbers ?? (object)DBNull.Value
            };
            var sendableWithPmeliParam = new SqlParameter
            {
                ParameterName = "sendableWithPmeli",
                Value = sendableWithPmeli ?? (object)DBNull.Value
            };

            // The enum is passed without conversion, as in List, while the status above goes
            // through GetValue().
            var sendMethodTypeParam = new SqlParameter
            {
                ParameterName = "sendMethodType",
                Value = sendMethodType,
            };

            var pageIndexParam = new SqlParameter
            {
                ParameterName = "pageIndex",
                Value = pageIndex,
            };

            var pageSizeParam = new SqlParameter
            {
                ParameterName = "pageSize",
                Value = pageSize,
            };

            var queryParam = new SqlParameter
            {
                ParameterName = "query",
                Value = query,
            };

            // Seeded with 0 so that SqlClient types it as an int output. The procedure overwrites
            // the value.
            var totalRecordsCountParam = new SqlParameter
            {
                ParameterName = "totalRecordsCount",
                Value = 0,
                Direction = ParameterDirection.Output,
            };

            // Arguments are bound by name, so the order of the SqlParameter objects does not have
            // to match the placeholders. The names must match exactly.
            var result = context.Database.SqlQuery<SmsInOutBoxBulkManagementList>(
                "uspSMSInOutBox_BulkManagement @userId, @status, @sendableWithCandoo, @sendableWithArianTell,@smsInOutBoxListWithStarNumbers, @sendableWithPmeli, @sendMethodType, @query, @pageIndex, @pageSize, @totalRecordsCount out",
                userIdParam, statusParam, sendableCandooServiceParam, sendableWithArianTellParam, sendableSendingListWithStarNumbers, sendableWithPmeliParam, sendMethodTypeParam, queryParam, pageIndexParam, pageSizeParam, totalRecordsCountParam).ToList();

            totalRecordsCount = (int)totalRecordsCountParam.Value;

            return result;
        }

        /// <summary>
        /// Overload without the route flags. It queries the intelligent and corresponding send
        /// procedure instead of the plain outbox one.
        /// </summary>
        public IEnumerable<SmsInOutBoxBulkManagementList> BulkManagementList(int userId, SMSStatus status, string query, SMSSendMethod sendMethodType, int pageIndex, int pageSize, out int totalRecordsCount)
        {
            query = (query ?? string.Empty).Trim().ToArabic();

            var userIdParam = new SqlParameter
            {
                ParameterName = "userId",
                Value = userId,
            };

            var statusParam = new SqlParameter
            {
                ParameterName = "status",
                Value = status.GetValue(),
            };

            var sendMethodTypeParam = new SqlParameter
            {
                ParameterName = "sendMethodType",
                Value = sendMethodType,
            };

            var pageIndexParam = new SqlParameter
            {
                ParameterName = "pageIndex",
                Value = pageIndex,
            };

            var pageSizeParam = new SqlParameter
            {
                ParameterName = "pageSize",
                Value = pageSize,
            };

            var queryParam = new SqlParameter
            {
                ParameterName = "query",
                Value = query,
            };

            var totalRecordsCountParam = new SqlParameter
            {
                ParameterName = "totalRecordsCount",
                Value = 0,
                Direction = ParameterDirection.Output,
            };

            // This procedure takes no route flags. Its rows are still mapped to
            // SmsInOutBoxBulkManagementList by column name, so both procedures must keep returning
            // columns that match that type's property names.
            var result = context.Database.SqlQuery<SmsInOutBoxBulkManagementList>(
                "uspIntelligentAndCorresponding_BulkManagement @userId, @status, @sendMethodType, @query, @pageIndex, @pageSize, @totalRecordsCount out",
                userIdParam, statusParam, sendMethodTypeParam, queryParam, pageIndexParam, pageSizeParam, totalRecordsCountParam).ToList();

            totalRecordsCount = (int)totalRecordsCountParam.Value;

            return result;
        }

        /// <summary>
        /// Sets the status and an optional description for one outbox row. It returns the
        /// procedure's success flag. A null description is sent as DBNull rather than as an empty
        /// string.
        /// </summary>
        public bool UpdateStatus(int id, SMSStatus status, string description = null)
        {
            var smsOutboxIdParam = new SqlParameter
            {
                ParameterName = "smsOutboxId",
                Value = id,
            };

            // The cast sends the underlying integer of the enum. For example, a status whose
            // numeric value is 3 reaches the procedure as the int 3.
            var statusParam = new SqlParameter
            {
                ParameterName = "status",
                Value = (int)status,
            };

            var descriptionParam = new SqlParameter
            {
                ParameterName = "description",
                Value = description ?? (object)DBNull.Value,
            };

            // Output bit. It is seeded with false so SqlClient infers a bit type for it.
            var resultParam = new SqlParameter
            {
                ParameterName = "result",
                Value = false,
                Direction = ParameterDirection.Output,
            };

            context.Database.ExecuteSqlCommand(TransactionalBehavior.DoNotEnsureTransaction,
                "dbo.uspSmsOutBox_UpdateStatusAndDescription @smsOutboxId, @status, @description, @result out",
                smsOutboxIdParam, statusParam, descriptionParam, resultParam);

            // The output is read after ExecuteSqlCommand returns. If the procedure leaves @result
            // NULL, the value is DBNull and the bool cast throws InvalidCastException. The same
            // holds for every bool output read this way below.
            return (bool)resultParam.Value;
        }

        /// <summary>
        /// True only when the message itself is in Error status and at least one of its detail rows
        /// was never sent (SendStatus None).
        /// </summary>
        public bool HasNotSentSms(int id)
        {
            // EF translates Any into an EXISTS query joined to the parent message, so no rows are
            // loaded. Example: a message in Error whose details are Sent and None gives true. The
            // same details under any other message status give false.
            return context.SMSInOutBoxDetails.Any(x => x.SMSInOutBox_ID == id &&
                x.SMSInOutBox.Status == SMSStatus.Error &&
                x.SendStatus == SMSSendStatus.None);
        }

        /// <summary>
        /// Sums the cost of detail rows that are still None or are Error. isnull turns "no rows"
        /// into 0, so the caller always gets a number. For example, details costing 10 (None), 10
        /// (Error) and 10 (Sent) give 20.
        /// </summary>
        public decimal GetNotSentDetailsCost(int id)
        {
            // The id and enum values are formatted straight into the SQL. The id is an int, so it
            // can only produce digits.
            var query = "select isnull((select sum(Cost) from dbo.SMSInOutBoxDetails " +
                string.Format("where (SMSInOutBox_ID = {0}) and (SendStatus in ({1}, {2}))), 0)", id, SMSSendStatus.None.GetValue(), SMSSendStatus.Error.GetValue());

            // Because of the isnull wrapper, the batch returns exactly one row even when nothing
            // matches, so SingleOrDefault always finds one decimal value here.
            return context.Database.SqlQuery<decimal>(query).SingleOrDefault();
        }

        /// <summary>
        /// Overload whose status argument is not used in the query. It counts None detail rows
        /// only, so Error rows are excluded.
        /// </summary>
        public decimal GetNotSentDetailsCost(int id, SMSStatus status)
        {
            // Only None is in the IN list. With details costing 10 (None), 10 (Error) and 10
            // (Sent), the result is 10, where the one-argument overload gives 20.
            var query = "select isnull((select sum(Cost) from dbo.SMSInOutBoxDetails " +
                         string.Format("where (SMSInOutBox_ID = {0}) and (SendStatus in ({1}))), 0)", id, SMSSendStatus.None.GetValue());

            return context.Database.SqlQuery<decimal>(query).SingleOrDefault();
        }

        /// <summary>
        /// Cost of Error detail rows only. It returns 0 when there are none.
        /// </summary>
        public decimal GetFailedDetailsCost(int id)
        {
            var query = "select isnull((select sum(Cost) from dbo.SMSInOutBoxDetails " +
                string.Format("where (SMSInOutBox_ID = {0}) and (SendStatus = {1})), 0)", id, SMSSendStatus.Error.GetValue());

            // With details costing 10 (None), 10 (Error) and 10 (Sent), this returns 10. When no
            // row is in Error, isnull turns the empty sum into 0.
            return context.Database.SqlQuery<decimal>(query).SingleOrDefault();
        }

        /// <summary>
        /// Row count counterpart of GetNotSentDetailsCost(int): it counts rows in None or Error.
        /// </summary>
        public int GetNotSentDetailsCount(int id)
        {
            // count(*) without a group by always yields one row, so the result is 0 rather than an
            // empty set when nothing matches.
            var query = "select count(*) from dbo.SMSInOutBoxDetails " +
                string.Format("where (SMSInOutBox_ID = {0}) and (SendStatus in ({1}, {2}))", id, SMSSendStatus.None.GetValue(), SMSSendStatus.Error.GetValue());

            return context.Database.SqlQuery<int>(query).SingleOrDefault();
        }
        /// <summary>
        /// Counts None rows only. The status argument is not used in the query.
        /// </summary>
        public int GetNotSentDetailsCount(int id, SMSStatus status)
        {
            // With one detail row each in None, Error and Sent, this returns 1, where the
            // one-argument overload returns 2.
            var query = "select count(*) from dbo.SMSInOutBoxDetails " +
                         string.Format("where (SMSInOutBox_ID = {0}) and (SendStatus in ({1}))", id, SMSSendStatus.None.GetValue());

            return context.Database.SqlQuery<int>(query).SingleOrDefault();
        }

        /// <summary>
        /// Counts only the detail rows in Error. Together with GetFailedDetailsCost it gives the
        /// number and the total cost of the failed recipients of one message.
        /// </summary>
        public int GetFailedDetailsCount(int id)
        {
            var query = "select count(*) from dbo.SMSInOutBoxDetails " +
                string.Format("where (SMSInOutBox_ID = {0}) and (SendStatus = {1})", id, SMSSendStatus.Error.GetValue());

            return context.Database.SqlQuery<int>(query).SingleOrDefault();
        }

        /// <summary>
        /// The ids string goes to the procedure as it is. Unlike BulkChangeStatus, it is not passed
        /// through FixInWhereClauseValues. The permanent flag is handed to the procedure along with
        /// the ids.
        /// </summary>
        public bool Delete(string ids, bool permanent)
        {
            // Because ids is passed unchanged, all parsing and checking of the list is left to the
            // procedure.
            var idsParam = new SqlParameter
            {
                ParameterName = "ids",
                Value = ids,
            };

            var permanentParam = new SqlParameter
            {
                ParameterName = "permanent",
                Value = permanent,
            };

            var resultParam = new SqlParameter
            {
                ParameterName = "result",
                Value = false,
                Direction = ParameterDirection.Output,
            };

            context.Database.ExecuteSqlCommand(TransactionalBehavior.DoNotEnsureTransaction,
                "dbo.uspSMSInOutBox_Delete @ids, @permanent, @result out",
                idsParam,
                permanentParam,
                resultParam);

            return (bool)resultParam.Value;
        }

        /// <summary>
        /// Runs the recurrence manager procedure, which takes no arguments.
        /// </summary>
        public void DoManageSendRecurrenceMessage()
        {
            // Nothing is read back. An error raised inside the procedure surfaces here as an
            // exception from ExecuteSqlCommand.
            context.Database.ExecuteSqlCommand(TransactionalBehavior.DoNotEnsureTransaction, "dbo.uspSMSInOutBox_ManageSendRecurrenceMessage");
        }

        /// <summary>
        /// Counts the detail rows whose cost counts as blocked for refund. The rule depends on the
        /// route and, for some routes, on the refund cost type. Any route not listed throws
        /// NotImplementedException.
        /// </summary>
        public int GetBlockedDetailsCount(int id, TariffPriceRefundCostType refundCostType, SMSRoutes smsRoutes)
        {
            // query is assigned in every case that reaches the final SqlQuery. The cases that
            // return or throw never use it, which satisfies C# definite assignment.
            string query;

            // Each case builds a complete SQL text with the message id formatted in, and the
            // single query after the switch runs it. A route added to SMSRoutes needs its own case
            // here, or this method throws NotImplementedException for it.
            switch (smsRoutes)
            {
                // Trace of the Type2 filter: the range test and HasDelivery48Hour=1 are ANDed
                // outside the or. A row with Delivery 5, HasDelivery48Hour 1 and operator 1
                // counts. A row with Delivery 2 on operator 1 does not. A row with RefId '-1'
                // still needs Delivery 1 to 9 and HasDelivery48Hour 1 to count.
                case SMSRoutes.Rahyab:
                    {
                        // Type2 refund on Rahyab: rows with a delivery code from 1 to 9 and a
                        // 48-hour report are counted when the code is not 2 and the number is on
                        // operator 1. A row with RefId '-1' is always counted.
                        query = refundCostType == TariffPriceRefundCostType.Type2 ?
                            "select count(*) from SMSInOutBoxDetails " +
                            string.Format("where (SMSInOutBox_ID = {0}) and (Delivery > 0 and Delivery < 10) and (HasDelivery48Hour=1) and  (((Delivery != 2) and (dbo.ufnGetMobileOperator(Number) = 1)) or (RefId = N'-1'))", id)
                            :
                            "select count(*) from SMSInOutBoxDetails " +
                            string.Format("where (SMSInOutBox_ID = {0}) and (Delivery in ({1}))", id, RahyabSMSDelivery.Check_Error.GetValue());

                        break;
                    }

                // Magfa marks blocked numbers in SendStatus, not in Delivery, so the refund type
                // does not matter here.
                case SMSRoutes.Magfa:
                    {
                        query = "select count(*) from dbo.SMSInOutBoxDetails " +
                            string.Format("where (SMSInOutBox_ID = {0}) and (SendStatus = {1})", id, SMSSendStatus.BlockList.GetValue());

                        break;
                    }

                // Trace of the Type2 filter: Delivery 48 on operator 1 is not counted, but
                // Delivery 48 with RefId '-1' is counted. Delivery 0 is never counted, even with
                // RefId '-1', because the range test sits outside the or.
                case SMSRoutes.SLS:
                    {
                        // Type2 refund on SLS: delivery codes 1 to 99, except 48, on operator 1,
                        // plus any row whose RefId is '-1'. Otherwise only the BlackList, Canceled
                        // and NoCredit delivery codes count.
                        query = refundCostType == TariffPriceRefundCostType.Type2 ?
                            "select count(*) from SMSInOutBoxDetails " +
                            string.Format("where (SMSInOutBox_ID = {0}) and (Delivery > 0 and Delivery < 100) and  (((Delivery != 48) and (dbo.ufnGetMobileOperator(Number) = 1)) or (RefId = N'-1'))", id)
                            :

                            "select count(*) from dbo.SMSInOutBoxDetails " +
                                        string.Format("where (SMSInOutBox_ID = {0}) and ", id) +
                                        string.Format("(Delivery in ({0}, {1}, {2}))",
                                            ((int)SlsSmsDelivery.BlackList), ((int)SlsSmsDelivery.Canceled), ((int)SlsSmsDelivery.NoCredit));

                        break;
                    }

                // A row that matches both tests is still counted once, because count(*) counts
                // rows and each row is tested once by the or.
                case SMSRoutes.Asanak:
                    {
                        // Asanak counts a row when it was blocked at send time or when the carrier
                        // reported it as not delivered.
                        query = "select count(*) from dbo.SMSInOutBoxDetails " +
                            string.Format("where (SMSInOutBox_ID = {0}) and ((SendStatus = {1}) or (Delivery = {2}))",
                                id,
                                SMSSendStatus.BlockList.GetValue(),
                                AsanakSmsDelivery.TelecomsWasNotDelivered.GetValue());

                        break;
                    }

                // SimCard and ArianTell skip the query and always report zero blocked rows.
                case SMSRoutes.SimCard:
                case SMSRoutes.ArianTell:
                    {
                        // Returning before the final query means these two routes cause no
                        // database round trip at all.
                        return 0;
                    }
                // Trace of the Type2 filter: a Failed row on another operator is not counted
                // unless its RefId is '-1'. A row with RefId '-1' is counted whatever its Delivery
                // value.
                case SMSRoutes.Rpg5000:
                    {
                        // Rpg5000 always counts RefId '-1' rows. Type2 also counts Failed
                        // deliveries on operator 1.
                        query = refundCostType == TariffPriceRefundCostType.Type2 ?
                            "select count(*) from SMSInOutBoxDetails " +
                             string.Format("where (SMSInOutBox_ID = {0}) and (((Delivery = {1}) and (dbo.ufnGetMobileOperator(Number) = 1)) or (RefId = N'-1'))", id, RpgSmsDelivery.Failed.GetValue())
                            :
                            "select count(*) from SMSInOutBoxDetails " +
                            string.Format("where (SMSInOutBox_ID = {0}) and (RefId = N'-1')", id);
                        break;
                    }
                // The delivery codes and RefId values in this case are literals in the SQL text,
                // not enum members. With Type2, a row counts when its Delivery is one of the three
                // listed codes, or when Delivery is -10 and its RefId is one of the four listed
                // values.
                case SMSRoutes.ArmaghanPayamak:
                    {
                        // For the remaining routes, the non-Type2 branch returns a literal 0 from
                        // SQL instead of skipping the query.
                        query = refundCostType == TariffPriceRefundCostType.Type2 ?
                            ("select count(*) from dbo.SMSInOutBoxDetails " +
                          $"where (SMSInOutBox_ID = {id}) and (Delivery in (7,34,11) or (Delivery = -10 and RefId in (N'-1', N'-8', N'-12',N'-24'))) ")
                            : ("select 0 ");

                        break;
                    }
                // With Type2, only rows whose Delivery equals 3 are counted. Otherwise the query
                // is a constant select and the count is always 0.
                case SMSRoutes.Tweeter:
                    {
                        query = refundCostType == TariffPriceRefundCostType.Type2 ?
                            ("select count(*) from dbo.SMSInOutBoxDetails " +
                          $"where (SMSInOutBox_ID = {id}) and (Delivery = 3) ")
                            : ("select 0 ");

                        break;
                    }
                // With Type2, a row counts when its Delivery is one of the five listed codes.
                // Otherwise the count is always 0.
                case SMSRoutes.Candoo:
                    {
                        query = refundCostType == TariffPriceRefundCostType.Type2 ?
                            ("select count(*) from dbo.SMSInOutBoxDetails " +
                          $"where (SMSInOutBox_ID = {id}) and (Delivery in (4, 7, 12, 19,28) ) ")
                            : ("select 0 ");

                        break;
                    }
                default:
                    // Routes without a case, such as SimCardAutomaticDelivery, end here and report
                    // no count at all.
                    throw new NotImplementedException();
            }

            // A count(*) query always returns exactly one row, so SingleOrDefault gets a value
            // here.
            return context.Database.SqlQuery<int>(query).SingleOrDefault();
        }

        /// <summary>
        /// Returns one number that matches the blocked rule of the route, or null when there is
        /// none. top(1) has no order by, so which matching number comes back is not fixed. Its
        /// route set differs from GetBlockedDetailsCount: SimCard has a rule here, while ArianTell
        /// and the Type2-only routes throw.
        /// </summary>
        public string GetBlockedDetailsFirstNumber(int id, TariffPriceRefundCostType refundCostType, SMSRoutes smsRoutes)
        {
            // Follows the same pattern as GetBlockedDetailsCount: each case builds one SQL text,
            // and the single SqlQuery after the switch runs it.
            string query;

            switch (smsRoutes)
            {
                case SMSRoutes.Rahyab:
                    {
                        // For Rahyab the refund type is ignored here, whereas
                        // GetBlockedDetailsCount uses it.
                        query = "select top(1) number from SMSInOutBoxDetails " +
                            string.Format("where (SMSInOutBox_ID = {0}) and (Delivery in ({1}))", id, RahyabSMSDelivery.Check_Error.GetValue());
                        break;
                    }

                case SMSRoutes.Magfa:
                    {
                        // The number is the first column of the one row that top(1) returns,
                        // mapped to string.
                        query = "select top(1) number from dbo.SMSInOutBoxDetails " +
                            string.Format("where (SMSInOutBox_ID = {0}) and (SendStatus = {1})", id, SMSSendStatus.BlockList.GetValue());
                        break;
                    }

                // Uses the same or-filter as the count for this route, so any number returned here
                // belongs to a row that the count includes.
                case SMSRoutes.Asanak:
                    {
                        query = "select top(1) number from dbo.SMSInOutBoxDetails " +
                            string.Format("where (SMSInOutBox_ID = {0}) and ((SendStatus = {1}) or (Delivery = {2}))",
                                id,
                                SMSSendStatus.BlockList.GetValue(),
                                AsanakSmsDelivery.TelecomsWasNotDelivered.GetValue());

                        break;
                    }

                // This case has no Type2 branch. It always filters on the three listed delivery
                // codes, even when the count for the same route would use its Type2 range filter.
                case SMSRoutes.SLS:
                    {
                        query = "select top(1) number from dbo.SMSInOutBoxDetails " +
                           string.Format("where (SMSInOutBox_ID = {0}) and ", id) +
                           string.Format("(Delivery in ({0}, {1}, {2}))", ((int)SlsSmsDelivery.BlackList), ((int)SlsSmsDelivery.Canceled), ((int)SlsSmsDelivery.NoCredit));
                        break;
                    }

                // Uses the same two delivery codes as the cost query for this route.
                case SMSRoutes.SimCard:
                    {
                        query = "select top(1) number from dbo.SMSInOutBoxDetails " +
                            string.Format("where (SMSInOutBox_ID = {0}) and (Delivery in ({1}, {2}))", id, SimCardSmsDelivery.Rejected.GetValue(), SimCardSmsDelivery.ErrorInSend.GetValue());
                        break;
                    }

                // Both branches repeat the count's filters for this route, so a non-null result
                // here means the count for the same arguments is at least 1.
                case SMSRoutes.Rpg5000:
                    {
                        query = refundCostType == TariffPriceRefundCostType.Type2 ?
                            "select top(1) number from dbo.SMSInOutBoxDetails " +
                            string.Format("where (SMSInOutBox_ID = {0}) and (((Delivery = {1}) and (dbo.ufnGetMobileOperator(Number) = 1)) or (RefId = N'-1'))", id, RpgSmsDelivery.Failed.GetValue())
                            :
                            "select top(1) number from dbo.SMSInOutBoxDetails " +
                            string.Format("where (SMSInOutBox_ID = {0}) and (RefId = N'-1')", id);

                        break;
                    }
                default:
                    throw new NotImplementedException();
            }

            // When no detail row matches, top(1) yields no row and SingleOrDefault returns null.
            // top(1) never yields two rows, so SingleOrDefault cannot throw for that reason.
            return context.Database.SqlQuery<string>(query).SingleOrDefault();
        }

        /// <summary>
        /// Sums the Cost of the rows picked by the route's blocked rule and returns 0 when none
        /// match. Most cases repeat the count's filters, so a caller can pair a blocked count with
        /// its cost. The comments inside mark where the two differ.
        /// </summary>
        public decimal GetBlockedDetailsCost(int id, TariffPriceRefundCostType refundCostType, SMSRoutes smsRoutes)
        {
            string query;

            switch (smsRoutes)
            {
                case SMSRoutes.Rahyab:
                    {
                        // This Rahyab Type2 cost filter has no RefId '-1' alternative, while the
                        // count query for the same case has one. Count and cost can therefore
                        // cover different rows.
                        query = refundCostType == TariffPriceRefundCostType.Type2 ?
                            "declare @cost money " +
                            "select @cost = sum(Cost) from SMSInOutBoxDetails " +
                            string.Format("where (SMSInOutBox_ID = {0}) and (Delivery > 0 and Delivery < 10) and (HasDelivery48Hour=1) and (((Delivery != 2) and (dbo.ufnGetMobileOperator(Number) = 1))) ", id) +
                            "select isnull(@cost, 0)"
                            :
                            "declare @cost money " +
                            "select @cost = sum(Cost) from SMSInOutBoxDetails " +
                            string.Format("where (SMSInOutBox_ID = {0}) and (Delivery in ({1})) ", id, RahyabSMSDelivery.Check_Error.GetValue()) +
                            "select isnull(@cost, 0)";

                        break;
                    }

                // Same SendStatus filter as the count for this route. isnull turns the sum of no
                // rows into 0.
                case SMSRoutes.Magfa:
                    {
                        query = "select isnull((select sum(Cost) from dbo.SMSInOutBoxDetails " +
                            string.Format("where (SMSInOutBox_ID = {0}) and (SendStatus = {1})), 0)", id, SMSSendStatus.BlockList.GetValue());

                        break;
                    }

                // The non-Type2 branch filters on the same three delivery codes as the count and
                // first-number queries for this route.
                case SMSRoutes.SLS:
                    {
                        // The SLS Type2 cost filter likewise leaves out the RefId '-1' rows that
                        // the count includes.
                        query = refundCostType == TariffPriceRefundCostType.Type2 ?
                            "declare @cost money " +
                            "select @cost = sum(Cost) from SMSInOutBoxDetails " +
                            string.Format("where (SMSInOutBox_ID = {0}) and (Delivery > 0 and Delivery < 100) and (((Delivery != 48) and (dbo.ufnGetMobileOperator(Number) = 1))) ", id) +
                            "select isnull(@cost, 0)"
                            :
                            "select isnull((select sum(Cost) from dbo.SMSInOutBoxDetails " +
                                       string.Format("where (SMSInOutBox_ID = {0}) and ", id) +
                                       string.Format("(Delivery in ({0}, {1}, {2}))), 0)",
                                          (int)SlsSmsDelivery.BlackList, (int)SlsSmsDelivery.Canceled, (int)SlsSmsDelivery.NoCredit);
                        break;
                    }

                // Same or-filter as the count, so each counted row adds its Cost exactly once.
                case SMSRoutes.Asanak:
                    {
                        query = "select isnull((select sum(Cost) from dbo.SMSInOutBoxDetails " +
                            string.Format("where (SMSInOutBox_ID = {0}) and ((SendStatus = {1}) or (Delivery = {2}))), 0)",
                                id,
                                SMSSendStatus.BlockList.GetValue(),
                                AsanakSmsDelivery.TelecomsWasNotDelivered.GetValue());

                        break;
                    }

                // For SimCard the cost is summed over Rejected and ErrorInSend deliveries, even
                // though GetBlockedDetailsCount returns 0 for this route.
                case SMSRoutes.SimCard:
                    {
                        // sum over no rows gives NULL, so the money variable goes through isnull
                        // in the final select, which returns 0 in that case.
                        query = "declare @cost money " +
                            "select @cost = sum(Cost) from SMSInOutBoxDetails " +
                            string.Format("where (SMSInOutBox_ID = {0}) and (Delivery in ({1}, {2})) ", id, SimCardSmsDelivery.Rejected.GetValue(), SimCardSmsDelivery.ErrorInSend.GetValue()) +
                            "select isnull(@cost, 0)";
                        break;
                    }

                case SMSRoutes.Rpg5000:
                    {
                        // Both branches use the same filters as the count for this route,
                        // including the RefId '-1' rows.
                        query = refundCostType == TariffPriceRefundCostType.Type2 ?
                              "declare @cost money " +
                              "select @cost = sum(Cost) from SMSInOutBoxDetails " +
                              string.Format("where (SMSInOutBox_ID = {0}) and (((Delivery = {1}) and (dbo.ufnGetMobileOperator(Number) = 1)) or (RefId = N'-1')) ", id, RpgSmsDelivery.Failed.GetValue()) +
                              "select isnull(@cost, 0)"
                              :
                              "declare @cost money " +
                              "select @cost = sum(Cost) from SMSInOutBoxDetails " +
                              string.Format("where (SMSInOutBox_ID = {0}) and (RefId = N'-1') ", id) +
                              "select isnull(@cost, 0)";
                        break;
                    }
                case SMSRoutes.ArmaghanPayamak:
                    {
                        // The non-Type2 branch only declares and assigns @cost and selects
                        // nothing. The SQL here differs from the other routes, which end with a
                        // select.
                        query = refundCostType == TariffPriceRefundCostType.Type2 ?
                            ("declare @cost money " +
                          $"select @cost = sum(Cost) from SMSInOutBoxDetails where (SMSInOutBox_ID = {id}) and (Delivery in (7,11,34) or (Delivery = -10 and RefId in (N'-1', N'-8', N'-12',N'-24'))) " +
                            "select isnull(@cost, 0)")
                            :
                            ($"declare @cost money select @cost = 0 ");

                        break;
                    }
                case SMSRoutes.Tweeter:
                    {
                        // With Type2, the sum covers rows whose Delivery equals 3, the same rows
                        // as the count. The other branch only assigns 0 to @cost.
                        query = refundCostType == TariffPriceRefundCostType.Type2 ?
                            ("declare @cost money " +
                          $"select @cost = sum(Cost) from SMSInOutBoxDetails where (SMSInOutBox_ID = {id}) and (Delivery = 3) " +
                            "select isnull(@cost, 0)")
                            :
                            ($"declare @cost money select @cost = 0 ");

                        break;
                    }
                case SMSRoutes.Candoo:
                    {
                        // With Type2, the same five delivery codes as the count are summed.
                        query = refundCostType == TariffPriceRefundCostType.Type2 ?
                            ("declare @cost money " +
                          $"select @cost = sum(Cost) from SMSInOutBoxDetails where (SMSInOutBox_ID = {id}) and (Delivery in (4, 7, 12, 19,28) ) " +
                            "select isnull(@cost, 0)")
                            :
                            ($"declare @cost money select @cost = 0 ");

                        break;
                    }
                default:
                    throw new NotImplementedException();
            }

            // SingleOrDefault expects at most one result row from the batch.
            return context.Database.SqlQuery<decimal>(query).SingleOrDefault();
        }

        /// <summary>
        /// Chart data for the sending history, starting at fromDate and covering daysCount days.
        /// </summary>
        public ChartData[] GetPastWeekSent(int userId, DateTime fromDate, int daysCount)
        {
            // ToArray runs the procedure before the method returns. fromDate has no explicit
            // SqlDbType, so it is inferred as SQL datetime from the DateTime value.
            return context.Database.SqlQuery<ChartData>(
                "dbo.uspGetPastWeekSent @userId, @fromDate, @daysCount",
                new SqlParameter("userId", userId),
                new SqlParameter("fromDate", fromDate),
                new SqlParameter("daysCount", daysCount)).ToArray();
        }

        /// <summary>
        /// Only the two delivery service users may pull delivery report work. Any other user id
        /// raises ArgumentException before the database is touched, and an empty route name raises
        /// ArgumentNullException.
        /// </summary>
        public IEnumerable<SMSInOutBox> GetEligableOTPDeliveryReport(int userId, string smsRouteName)
        {
            if (userId != (int)UsersId.DeliveryUserId && userId != (int)UsersId.DeliveryUserId2)
            {
                throw new ArgumentException("صاحب گزارش دلیوری مشخص نشده است");
            }
            else
            {
                if (string.IsNullOrEmpty(smsRouteName))
                {
                    throw new ArgumentNullException("smsRouteName");
                }
            }

            // ToList runs the procedure now. Database.SqlQuery does not track the SMSInOutBox
            // objects it returns, even though SMSInOutBox is an entity type, so changing them does
            // not write to the database.
            return context.Database.SqlQuery<SMSInOutBox>(
                "dbo.uspSMSInOutBox_GetEligableOTPDeliveryReport @userId, @smsRouteName",
                new SqlParameter("userId", userId),
                new SqlParameter("smsRouteName", smsRouteName)).ToList();
        }

        /// <summary>
        /// Same guard as GetEligableOTPDeliveryReport. This one calls the auto delivery report
        /// procedure.
        /// </summary>
        public IEnumerable<SMSInOutBox> GetNeedAutoDeliveryReport(int userId, string smsRouteName)
        {
            if (userId != (int)UsersId.DeliveryUserId && userId != (int)UsersId.DeliveryUserId2)
            {
                throw new ArgumentException("صاحب گزارش دلیوری مشخص نشده است");
            }
            else
            {
                if (string.IsNullOrEmpty(smsRouteName))
                {
                    throw new ArgumentNullException("smsRouteName");
                }
            }

            // Same guard, parameters and untracked, materialised result as
            // GetEligableOTPDeliveryReport. Only the procedure differs.
            return context.Database.SqlQuery<SMSInOutBox>(
                "dbo.uspSMSInOutBox_GetNeedAutoDeliveryReport_Temp @userId, @smsRouteName",
                new SqlParameter("userId", userId),
                new SqlParameter("smsRouteName", smsRouteName)).ToList();
        }

        /// <summary>
        /// The ints are formatted into the SQL text. No procedure is involved.
        /// </summary>
        public void UpdateNeedAlert(int id, int needAlert)
        {
            // Example: id 12 and needAlert 1 produce update SMSInOutBox set NeedAlert = 1 where
            // (ID = 12).
            var query = string.Format("update SMSInOutBox set NeedAlert = {0} where (ID = {1})", needAlert, id);

            // When no row has that id, the update touches nothing and raises no error, so the
            // caller gets no sign of it.
            context.Database.ExecuteSqlCommand(TransactionalBehavior.DoNotEnsureTransaction, query);
        }

        /// <summary>
        /// Asks whether any of the given carrier reference ids is still undelivered, looking only
        /// at messages from startDate onwards. Each route group has its own procedure, and an
        /// unlisted route throws.
        /// </summary>
        public bool ExistNotDeliveredInBatch(RefItem[] refItems, int timeRange, SMSRoutes smsRoutes)
        {
            // A null refItems array makes Select throw ArgumentNullException before any SQL runs.
            // Duplicate RefIds are kept, and each becomes its own table row.
            var refIds = refItems.Select(x => x.RefId).ToArray();

            DateTime startDate;

            // Start of the window at midnight. For example, timeRange 3 gives today minus 2 days
            // at 00:00, and timeRange 1 gives today at 00:00.
            startDate = DateTime.Now.AddDays(-timeRange + 1).Date;

            // Assigned in every case that breaks. The default throws, so the return at the end
            // always has a value.
            bool result;
            // Every case except the default builds the same one-column table and the same three
            // parameters, and they differ only in the procedure called. A change to the
            // dbo.RefIdList type therefore has to be made in all four blocks.
            switch (smsRoutes)
            {
                case SMSRoutes.Magfa:
                    {
                        // Table-valued parameter. Its single string column must match the shape of
                        // dbo.RefIdList.
                        var dataTable = new DataTable();
                        dataTable.Columns.Add("RefId", typeof(string));

                        // An empty refIds array gives an empty table, which is still sent. The
                        // procedure then receives no RefIds to check.
                        foreach (var refId in refIds)
                        {
                            var dr = dataTable.NewRow();
                            dr[0] = refId;
                            dataTable.Rows.Add(dr);
                        }

                        // Typed DateTime explicitly. startDate is local midnight taken from
                        // DateTime.Now, so the window follows the clock and time zone of the
                        // machine running this code. For example, timeRange 0 moves the start to
                        // tomorrow at 00:00.
                        var startDateParam = new SqlParameter
                        {
                            ParameterName = "startDate",
                            SqlDbType = SqlDbType.DateTime,
                            Value = startDate,
                        };

                        var refIdsParam = new SqlParameter
                        {
                            ParameterName = "refIds",
                            SqlDbType = SqlDbType.Structured,
                            TypeName = "dbo.RefIdList",
                            Value = dataTable,
                        };

                        // Seeded with false so it is sent as a bit output. The procedure's answer
                        // replaces the seed.
                        var resultParam = new SqlParameter
                        {
                            ParameterName = "result",
                            Value = false,
                            Direction = ParameterDirection.Output,
                        };

                        context.Database.ExecuteSqlCommand(TransactionalBehavior.DoNotEnsureTransaction,
                            "dbo.uspSMSInOutBox_MagfaExistNotDeliveredInBatch @startDate, @refIds, @result out",
                            startDateParam,
                            refIdsParam,
                            resultParam);

                        // A NULL answer would arrive as DBNull and make this cast throw
                        // InvalidCastException.
                        result = (bool)resultParam.Value;

                        break;
                    }

                // Same table and parameters as the block above. Only the procedure named in the
                // call text differs.
                case SMSRoutes.Asanak:
                    {
                        var dataTable = new DataTable();
                        dataTable.Columns.Add("RefId", typeof(string));

                        foreach (var refId in refIds)
                        {
                            var dr = dataTable.NewRow();
                            dr[0] = refId;
                            dataTable.Rows.Add(dr);
                        }

                        var startDateParam = new SqlParameter
                        {
                            ParameterName = "startDate",
                            SqlDbType = SqlDbType.DateTime,
                            Value = startDate,
                        };

                        var refIdsParam = new SqlParameter
                        {
                            ParameterName = "refIds",
                            SqlDbType = SqlDbType.Structured,
                            TypeName = "dbo.RefIdList",
                            Value = dataTable,
                        };

                        var resultParam = new SqlParameter
                        {
                            ParameterName = "result",
                            Value = false,
                            Direction = ParameterDirection.Output,
                        };

                        context.Database.ExecuteSqlCommand(TransactionalBehavior.DoNotEnsureTransaction,
                            "dbo.uspSMSInOutBox_AsanakExistNotDeliveredInBatch @startDate, @refIds, @result out",
                            startDateParam,
                            refIdsParam,
                            resultParam);

                        result = (bool)resultParam.Value;

                        break;
                    }

                // All of these routes share the Candoo procedure.
                case SMSRoutes.SimCard:
                // These case labels share one block, so a route that should use this procedure
                // needs only another label here.
                case SMSRoutes.SimCardAutomaticDelivery:
                case SMSRoutes.MagfaSimCard_P2P:
                case SMSRoutes.ArianTell:
                case SMSRoutes.Candoo:
                case SMSRoutes.PMeli:
                case SMSRoutes.HodHod:
                case SMSRoutes.Maan:
                case SMSRoutes.ArmaghanPayamak:
                case SMSRoutes.Candoo_2:
                case SMSRoutes.ZarrinCall:
                case SMSRoutes.Candoo_AI:
                    {
                        var dataTable = new DataTable();
                        dataTable.Columns.Add("RefId", typeof(string));

                        foreach (var refId in refIds)
                        {
                            var dr = dataTable.NewRow();
                            dr[0] = refId;
                            dataTable.Rows.Add(dr);
                        }

                        var startDateParam = new SqlParameter
                        {
                            ParameterName = "startDate",
                            SqlDbType = SqlDbType.DateTime,
                            Value = startDate,
                        };

                        var refIdsParam = new SqlParameter
                        {
                            ParameterName = "refIds",
                            SqlDbType = SqlDbType.Structured,
                            TypeName = "dbo.RefIdList",
                            Value = dataTable,
                        };

                        var resultParam = new SqlParameter
                        {
                            ParameterName = "result",
                            Value = false,
                            Direction = ParameterDirection.Output,
                        };

                        context.Database.ExecuteSqlCommand(TransactionalBehavior.DoNotEnsureTransaction,
                            "dbo.uspSMSInOutBox_CandooExistNotDeliveredInBatch @startDate, @refIds, @result out",
                            startDateParam,
                            refIdsParam,
                            resultParam);

                        result = (bool)resultParam.Value;

                        break;
                    }
                // The same construction again, calling the procedure named for this route.
                case SMSRoutes.Rpg5000:
                    {
                        var dataTable = new DataTable();
                        dataTable.Columns.Add("RefId", typeof(string));

                        foreach (var refId in refIds)
                        {
                            var dr = dataTable.NewRow();
                            dr[0] = refId;
                            dataTable.Rows.Add(dr);
                        }

                        var startDateParam = new SqlParameter
                        {
                            ParameterName = "startDate",
                            SqlDbType = SqlDbType.DateTime,
                            Value = startDate,
                        };

                        var refIdsParam = new SqlParameter
                        {
                            ParameterName = "refIds",
                            SqlDbType = SqlDbType.Structured,
                            TypeName = "dbo.RefIdList",
                            Value = dataTable,
                        };

                        var resultParam = new SqlParameter
                        {
                            ParameterName = "result",
                            Value = false,
                            Direction = ParameterDirection.Output,
                        };

                        context.Database.ExecuteSqlCommand(TransactionalBehavior.DoNotEnsureTransaction,
                            "dbo.uspSMSInOutBox_Rpg5000ExistNotDeliveredInBatch @startDate, @refIds, @result out",
                            startDateParam,
                            refIdsParam,
                            resultParam);

                        result = (bool)resultParam.Value;

                        break;
                    }

                default:
                    {
                        // Any route not listed ends here with a plain Exception carrying the
                        // default message, unlike the NotImplementedException thrown by the
                        // blocked-row methods.
                        throw new Exception();
                    }
            }

            return result;
        }

        /// <summary>
        /// The ids pass through FixInWhereClauseValues before the procedure sees them. An empty or
        /// null desc becomes DBNull, unlike UpdateStatus, where only null does.
        /// </summary>
        public bool BulkChangeStatus(SMSStatus status, string ids, int changeStatusBy, string desc = null)
        {
            var statusParam = new SqlParameter
            {
                ParameterName = "status",
                Value = status.GetValue(),
            };

            // DbType is set explicitly to Int32.
            var changeStatusByParam = new SqlParameter
            {
                ParameterName = "changeStatusBy",
                Value = changeStatusBy,
                DbType = System.Data.DbType.Int32
            };

            // Only the FixInWhereClauseValues form of ids reaches the procedure. The raw caller
            // string is never sent.
            var idsParam = new SqlParameter
            {
                ParameterName = "ids",
                Value = ids.FixInWhereClauseValues(),
            };

            // Example: desc "" and desc null both send DBNull. desc " " is sent as a single space,
            // because IsNullOrEmpty does not trim.
            var descParam = new SqlParameter
            {
                ParameterName = "desc",
                Value = !string.IsNullOrEmpty(desc) ? desc : (object)DBNull.Value,
            };

            var resultParam = new SqlParameter
            {
                ParameterName = "result",
                Value = false,
                Direction = ParameterDirection.Output,
            };

            // Binding is by name, so the output parameter can sit before @changeStatusBy in the
            // call text.
            context.Database.ExecuteSqlCommand(TransactionalBehavior.DoNotEnsureTransaction,
                "dbo.uspSMSInOutBox_BulkChangeStatus @status, @ids, @desc, @result out, @changeStatusBy",
                statusParam, idsParam, descParam, resultParam, changeStatusByParam);

            return (bool)resultParam.Value;
        }

        /// <summary>
        /// Records changeStatusBy as the first confirming user for the listed ids.
        /// </summary>
        public bool SetFirstConfirmedUserId(int changeStatusBy, string ids)
        {
            // Same Int32 typing for the user and the same ids normalisation as BulkChangeStatus,
            // but with no status or description.
            var changeStatusByParam = new SqlParameter
            {
                ParameterName = "changeStatusBy",
                Value = changeStatusBy,
                DbType = System.Data.DbType.Int32
            };

            var idsParam = new SqlParameter
            {
                ParameterName = "ids",
                Value = ids.FixInWhereClauseValues(),
            };

            var resultParam = new SqlParameter
            {
                ParameterName = "result",
                Value = false,
                Direction = ParameterDirection.Output,
            };

            context.Database.ExecuteSqlCommand(TransactionalBehavior.DoNotEnsureTransaction,
                "dbo.uspSMSInOutBox_SetFirstConfirmedUserId  @ids, @changeStatusBy, @result out ",
                idsParam, resultParam, changeStatusByParam);

            return (bool)resultParam.Value;
        }

        public int GetReceivedMessagesCount(int userId)
        {
            var userIdParam = new SqlParameter
            {
                ParameterName = "userId",
                Value = userId,
            };

            var countParam = new SqlParameter
            {
                ParameterName = "count",
                Value = 0,
                Direction = ParameterDirection.Output,
            };

            context.Database.ExecuteSqlCommand(TransactionalBehavior.DoNotEnsureTransaction,
                "dbo.uspSMSInOutBox_GetWeekagoReceivedMessagesCount @userId, @count out",
                userIdParam,
                countParam);

            // A NULL count arrives as DBNull and makes the int cast throw InvalidCastException.
            return (int)countParam.Value;
        }

        /// <summary>
        /// Writes the sent counter for an outbox row. On any exception it waits one second and
        /// calls itself again until the shared counter reaches the limit. After that, exceptions
        /// are swallowed silently. A successful write resets the counter.
        /// </summary>
        public void UpdateOutBoxSent(int id, int sent)
        {
            // The counter is incremented before the attempt, so the first call already counts as
            // attempt 1.
            _UpdateOutBoxSentRetryCount++;

            // Any exception type leads to a retry, whatever its cause, because the catch below
            // takes Exception.
            try
            {
                var idParam = new SqlParameter
                {
                    ParameterName = "smsInOutBoxId",
                    Value = id,
                };

                var sentParam = new SqlParameter
                {
                    ParameterName = "sent",
                    Value = sent,
                };

                // Runs the counter procedure with the id and the sent value. Nothing is read back
                // from it.
                context.Database.ExecuteSqlCommand(TransactionalBehavior.DoNotEnsureTransaction,
                                "dbo.uspSmsOutBoxCounter_InsertOrUpdateSent @smsInOutBoxId, @sent",
                                idParam,
                                sentParam);
                // The counter is reset only here. After a run of failures that reaches the limit,
                // it stays at the limit, so a later call gets a single attempt until some call
                // succeeds and resets it.
                _UpdateOutBoxSentRetryCount = 0;
            }
            catch (Exception)
            {
                // Trace: the first failure leaves the counter at 1, and since 1 < 15 the method
                // sleeps and recurses. When a failure leaves it at 15, the test fails and the
                // exception is dropped without a trace.
                if (_UpdateOutBoxSentRetryCount < _UpdateOutBoxSentMaxRetry)
                {
                    // Thread.Sleep blocks the calling thread for the whole second.
                    Thread.Sleep(1000);
                    // Each retry is a nested call, so up to 15 frames stack up. The outer frames
                    // return only after the innermost attempt has finished.
                    UpdateOutBoxSent(id, sent);
                }
            }
        }

        /// <summary>
        /// Recomputes Sent from the details as the number of rows with SendStatus 1, minus
        /// blockListCount. For example, 100 such rows and blockListCount 5 store 95. It does not
        /// subtract from the stored value.
        /// </summary>
        public void DecBlockListFromSentCount(int id, int blockListCount)
        {
            // Example: id 40 and blockListCount 5 set [Sent] to the count of SendStatus 1 rows for
            // ID 40, minus 5. Nothing clamps the result, so 3 such rows with blockListCount 5
            // store -2.
            var query = "update s " +
                        string.Format("set [Sent] = isnull((select count(*) from dbo.SMSInOutBoxDetails where (SMSInOutBox_ID = s.ID) and (SendStatus = 1)), 0) - {0} ", blockListCount) +
                        "from SMSInOutBox s " +
                        string.Format("where (ID = {0})", id);

            // The count and the write happen inside one UPDATE statement, so both see the same
            // detail rows.
            context.Database.ExecuteSqlCommand(TransactionalBehavior.DoNotEnsureTransaction, query);
        }

        /// <summary>
        /// Deferred query. It runs only when the result is enumerated, while the context is still
        /// alive.
        /// </summary>
        public IEnumerable<SMSInOutBox> GetMagfaNotProcessedRefundList()
        {
            // The text starts with exec because the procedure call is the whole batch. Columns map
            // to SMSInOutBox properties by name, and the objects are not tracked.
            return context.Database.SqlQuery<SMSInOutBox>(
                "exec dbo.uspSMSInOutBox_Magfa_GetNotProcessedRefundList");
        }

        /// <summary>
        /// Marks the refund processing state. The output tells the caller whether a cost refund is
        /// allowed.
        /// </summary>
        public bool SetRefundProcess(int id, bool isDone)
        {
            // Same parameters and output as SetRefundProcessNew, with no retry and calling the
            // procedure without the _New suffix. An exception here goes straight to the caller.
            var idParam = new SqlParameter
            {
                ParameterName = "smsInOutBoxId",
                Value = id,
            };

            var isDoneParam = new SqlParameter
            {
                ParameterName = "isDone",
                Value = isDone,
            };

            var canRefundCostParam = new SqlParameter
            {
                ParameterName = "canRefundCost",
                Value = false,
                Direction = ParameterDirection.Output,
            };

            context.Database.ExecuteSqlCommand(TransactionalBehavior.DoNotEnsureTransaction,
                                          "dbo.uspSMSInOutBox_SetRefundProcess @smsInOutBoxId, @isDone, @canRefundCost out",
                                          idParam,
                                          isDoneParam,
                                          canRefundCostParam);

            return (bool)canRefundCostParam.Value;
        }

        /// <summary>
        /// Same as SetRefundProcess with a retry: on an exception it waits two seconds and calls
        /// itself while the shared counter is below 15, returning the retry's result. Once the
        /// limit is reached it returns false.
        /// </summary>
        public bool SetRefundProcessNew(int id, bool isDone)
        {
            try
            {
                // Incremented inside the try before any parameter is built, so a failure anywhere
                // in the block counts as an attempt.
                _retry++;
                var idParam = new SqlParameter
                {
                    ParameterName = "smsInOutBoxId",
                    Value = id,
                };

                var isDoneParam = new SqlParameter
                {
                    ParameterName = "isDone",
                    Value = isDone,
                };

                var canRefundCostParam = new SqlParameter
                {
                    ParameterName = "canRefundCost",
                    Value = false,
                    Direction = ParameterDirection.Output,
                };

                context.Database.ExecuteSqlCommand(TransactionalBehavior.DoNotEnsureTransaction,
                                              "dbo.uspSMSInOutBox_SetRefundProcess_New @smsInOutBoxId, @isDone, @canRefundCost out",
                                              idParam,
                                              isDoneParam,
                                              canRefundCostParam);

                return (bool)canRefundCostParam.Value;
            }
            catch (Exception)
            {
                // Trace: the first failure leaves _retry at 1, and since 1 < 15 the method waits
                // and tries again. When a failure leaves it at 15, the method stops recursing.
                if (_retry < _maxRetry)
                {
                    Thread.Sleep(2000);
                    // The nested call's result is returned unchanged, so a success on a retry
                    // reaches the first caller as the procedure's own answer.
                    return SetRefundProcessNew(id, isDone);
                }
                // A false here means no attempt succeeded. To the caller it looks the same as a
                // procedure answer of false.
                return false;
            }

        }

        /// <summary>
        /// The fromNumbers values are joined with commas into one string. A null array throws
        /// ArgumentNullException from string.Join. Null dates become DBNull, which leaves that side
        /// of the range open.
        /// </summary>
        public IEnumerable<MessageInfo> GetMessages(int userId, SMSDirectionType messageType, string[] fromNumbers, int index, int count, DateTime? fromDate, DateTime? toDate)
        {
            var userIdParam = new SqlParameter
            {
                ParameterName = "userId",
                Value = userId,
            };

            var messageTypeParam = new SqlParameter
            {
                ParameterName = "messageType",
                Value = messageType,
            };

            // Null entries inside the array become empty strings in the join. For example, { "a",
            // null, "b" } sends "a,,b".
            var fromNumbersParam = new SqlParameter
            {
                ParameterName = "fromNumbers",
                Value = string.Join(",", fromNumbers),
            };

            var indexParam = new SqlParameter
            {
                ParameterName = "index",
                Value = index,
            };

            var countParam = new SqlParameter
            {
                ParameterName = "count",
                Value = count,
            };

            // Typed DateTime explicitly, so that a DBNull value still goes out with an SQL date
            // type instead of an inferred one.
            var fromDateParam = new SqlParameter
            {
                ParameterName = "fromDate",
                SqlDbType = SqlDbType.DateTime,
                Value = fromDate ?? (object)DBNull.Value,
            };

            var toDateParam = new SqlParameter
            {
                ParameterName = "toDate",
                SqlDbType = SqlDbType.DateTime,
                Value = toDate ?? (object)DBNull.Value,
            };

            // Not materialised. The query runs when the caller enumerates the result.
            return context.Database.SqlQuery<MessageInfo>(
                                          "dbo.uspSMSInOutBox_GetMessages_Temp @userId, @messageType, @fromNumbers, @index, @count, @fromDate, @toDate",
                                          userIdParam,
                                          messageTypeParam,
                                          fromNumbersParam,
                                          indexParam,
                                          countParam,
                                          fromDateParam,
                                          toDateParam);
        }

        public int GetDailySentMessageCount(int userId)
        {
            var userIdParam = new SqlParameter
            {
                ParameterName = "userId",
                Value = userId,
            };

            var resultParam = new SqlParameter
            {
                ParameterName = "result",
                Value = 0,
                Direction = ParameterDirection.Output,
            };

            context.Database.ExecuteSqlCommand(TransactionalBehavior.DoNotEnsureTransaction,
                                          "dbo.uspSMSInOutBox_GetDailySentMessageCount @userId, @result out",
                                          userIdParam,
                                          resultParam);

            return (int)resultParam.Value;
        }

        /// <summary>
        /// Same shape as GetDailySentMessageCount, with a different procedure.
        /// </summary>
        public int GetDailySentAllMessageCount(int userId)
        {
            var userIdParam = new SqlParameter
            {
                ParameterName = "userId",
                Value = userId,
            };

            var resultParam = new SqlParameter
            {
                ParameterName = "result",
                Value = 0,
                Direction = ParameterDirection.Output,
            };

            context.Database.ExecuteSqlCommand(TransactionalBehavior.DoNotEnsureTransaction,
                                          "dbo.uspSMSInOutBox_GetDailySentAllMessageCount @userId, @result out",
                                          userIdParam,
                                          resultParam);

            return (int)resultParam.Value;
        }

        public int GetInboxCount(int userId, bool isRead)
        {
            var userIdParam = new SqlParameter
            {
                ParameterName = "userId",
                Value = userId,
            };

            var isReadParam = new SqlParameter
            {
                ParameterName = "isRead",
                Value = isRead,
            };

            var resultParam = new SqlParameter
            {
                ParameterName = "result",
                Value = 0,
                Direction = ParameterDirection.Output,
            };

            context.Database.ExecuteSqlCommand(TransactionalBehavior.DoNotEnsureTransaction,
                                          "dbo.uspSmsInBox_GetInboxCount @userId, @isRead, @result out",
                                          userIdParam,
                                          isReadParam,
                                          resultParam);

            return (int)resultParam.Value;
        }

        /// <summary>
        /// Returns nothing. The whole change for this user is made inside the procedure.
        /// </summary>
        public void DoTurnOffDisplayAlert(int userId)
        {
            var userIdParam = new SqlParameter
            {
                ParameterName = "userId",
                Value = userId,
            };

            context.Database.ExecuteSqlCommand(TransactionalBehavior.DoNotEnsureTransaction, "dbo.uspSmsInBox_DoTurnOffDisplayAlert @userId", userIdParam);
        }

        /// <summary>
        /// The total record count is read from the TotalRecordsCount column of the first row. An
        /// empty page leaves it at 0. totalNumbers comes from an output parameter instead.
        /// </summary>
        public IEnumerable<SMSSummaryReport> SmsSummaryReport(int userId, int pageIndex, int pageSize, DateTime startDateTime, DateTime endDateTime, SMSDirectionType direction, out int totalRecordsCount, out int totalNumbers)
        {
            // Preset so that the out parameter still holds 0 when the page comes back empty.
            totalRecordsCount = 0;

            var userIdParam = new SqlParameter
            {
                ParameterName = "userId",
                Value = userId,
            };

            var pageIndexParam = new SqlParameter
            {
                ParameterName = "pageIndex",
                Value = pageIndex,
            };

            var pageSizeParam = new SqlParameter
            {
                ParameterName = "pageSize",
                Value = pageSize,
            };

            var startDateTimeParam = new SqlParameter
            {
                ParameterName = "startDateTime",
                Value = startDateTime,
            };

            var endDateTimeParam = new SqlParameter
            {
                ParameterName = "endDateTime",
                Value = endDateTime,
            };

            var directionParam = new SqlParameter
            {
                ParameterName = "direction",
                Value = direction,
            };

            // A separate output: totalNumbers comes from the procedure once the rows have been
            // read, while totalRecordsCount is carried on the rows themselves.
            var totalNumbersParam = new SqlParameter
            {
                ParameterName = "totalNumbers",
                Value = 0,
                Direction = ParameterDirection.Output,
            };

            var result = context.Database.SqlQuery<SMSSummaryReport>(
                "dbo.uspSMSInOutBox_GetSMSSummaryReport @userId, @direction, @startDateTime, @endDateTime, @pageIndex, @pageSize, @totalNumbers out",
                userIdParam,
                directionParam,
                startDateTimeParam,
                endDateTimeParam,
                pageIndexParam,
                pageSizeParam,
                totalNumbersParam).ToList();

            // Each row carries a TotalRecordsCount, and only the first row's value is used. With
            // no rows, the preset 0 stays.
            var item = result.FirstOrDefault();

            if (item != null)
            {
                totalRecordsCount = item.TotalRecordsCount;
            }

            totalNumbers = (int)totalNumbersParam.Value;

            return result;
        }

        /// <summary>
        /// Same convention: the count comes from the first row and is 0 when the page is empty.
        /// </summary>
        public IEnumerable<SMSMonitoring> SmsMonitoring(int userId, int pageIndex, int pageSize, int direction, out int totalRecordsCount)
        {
            totalRecordsCount = 0;

            var userIdParam = new SqlParameter
            {
                ParameterName = "userId",
                Value = userId,
            };

            var pageIndexParam = new SqlParameter
            {
                ParameterName = "pageIndex",
                Value = pageIndex,
            };

            var pageSizeParam = new SqlParameter
            {
                ParameterName = "pageSize",
                Value = pageSize,
            };

            var directionParam = new SqlParameter
            {
                ParameterName = "direction",
                Value = direction,
            };

            // direction is a plain int here, not SMSDirectionType as in SmsSummaryReport, so any
            // integer reaches the procedure.
            var result = context.Database.SqlQuery<SMSMonitoring>(
                "dbo.uspSMSInOutBox_Monitoring @userId, @direction, @pageIndex, @pageSize",
                userIdParam,
                directionParam,
                pageIndexParam,
                pageSizeParam).ToList();

            var item = result.FirstOrDefault();

            if (item != null)
            {
                totalRecordsCount = item.TotalRecordsCount;
            }

            return result;
        }

        /// <summary>
        /// Sets RetryDelay to 1 and then reads RetryCount in the same batch. A NULL count comes
        /// back as 0.
        /// </summary>
        public int UpdateRetry(int id)
        {
            // Example: id 8 produces update SMSInOutBox set RetryDelay = 1 where (ID = 8) followed
            // by select isnull(RetryCount, 0) from SMSInOutBox where (ID = 8). Both statements run
            // in one batch, and SqlQuery reads the select's result.
            var query = string.Format("update SMSInOutBox set RetryDelay = 1 where (ID = {0}) " +
                "select isnull(RetryCount, 0) from SMSInOutBox where (ID = {0}) ", id);

            // When no row has the id, the select returns nothing and FirstOrDefault gives 0, the
            // same as a stored RetryCount of 0.
            return context.Database.SqlQuery<int>(query).FirstOrDefault();
        }

        /// <summary>
        /// Deferred. The procedure runs each time the caller enumerates, and the rows are not
        /// tracked by EF.
        /// </summary>
        public IEnumerable<SMSInOutBox> GetNeedAlerts(int userId)
        {
            var userIdParam = new SqlParameter
            {
                ParameterName = "userId",
                Value = userId,
            };

            return context.Database.SqlQuery<SMSInOutBox>("dbo.uspSMSInOutBox_GetNeedAlerts @userId", userIdParam);
        }

        /// <summary>
        /// A plain call with no retry, so an exception goes to the caller.
        /// SetDeliveryReportRequestNew calls a different procedure and retries.
        /// </summary>
        public void SetDeliveryReportRequest(int id, bool deliveryReportRequested)
        {
            var idParam = new SqlParameter
            {
                ParameterName = "smsInOutBoxId",
                Value = id,
            };

            var deliveryReportRequestedParam = new SqlParameter
            {
                ParameterName = "deliveryReportRequested",
                Value = deliveryReportRequested,
            };

            context.Database.ExecuteSqlCommand(TransactionalBehavior.DoNotEnsureTransaction,
                "dbo.uspSMSInOutBox_SetDeliveryReportRequest_Temp @smsInOutBoxId, @deliveryReportRequested",
                idParam,
                deliveryReportRequestedParam);
        }

        /// <summary>
        /// Retry variant: it sleeps two seconds after every failure, even after the last allowed
        /// attempt, and stops recursing once 15 attempts have been counted.
        /// </summary>
        public void SetDeliveryReportRequestNew(int id, bool deliveryReportRequested)
        {
            // Incremented outside the try, so even the first call counts as attempt 1.
            _setDeliveryRetry++;
            try
            {
                var idParam = new SqlParameter
                {
                    ParameterName = "smsInOutBoxId",
                    Value = id,
                };

                var deliveryReportRequestedParam = new SqlParameter
                {
                    ParameterName = "deliveryReportRequested",
                    Value = deliveryReportRequested,
                };

                context.Database.ExecuteSqlCommand(TransactionalBehavior.DoNotEnsureTransaction,
                                              "dbo.uspSMSInOutBox_SetDeliveryReportRequest_New @smsInOutBoxId, @deliveryReportRequested",
                                              idParam,
                                              deliveryReportRequestedParam);
                // Reset after a success, so the next call gets the full set of attempts.
                _setDeliveryRetry = 0;
            }
            catch (Exception)
            {
                Thread.Sleep(2000);
                // Trace: after the first failure and its sleep the counter is 1, and since 1 < 15
                // the method recurses. The fifteenth failure sleeps and then stops. In every case
                // the exception is swallowed.
                if (_setDeliveryRetry < _setDeliveryMaxRetry)
                {
                    SetDeliveryReportRequestNew(id, deliveryReportRequested);
                }
            }
        }

        /// <summary>
        /// Sets the 48-hour delivery report flag for one message through its procedure. Nothing is
        /// returned, and there is no retry.
        /// </summary>
        public void SetDeliveryReport_48Hourse(int id, bool deliveryReport48Hourse)
        {
            var idParam = new SqlParameter
            {
                ParameterName = "smsInOutBoxId",
                Value = id,
            };

            var deliveryReport48HourseParam = new SqlParameter
            {
                ParameterName = "deliveryReport48Hourse",
                Value = deliveryReport48Hourse,
            };

            context.Database.ExecuteSqlCommand(TransactionalBehavior.DoNotEnsureTransaction,
                "dbo.uspSMSInOutBox_SetDeliveryReport48Hourse @smsInOutBoxId, @deliveryReport48Hourse",
                idParam,
                deliveryReport48HourseParam);
        }

        /// <summary>
        /// Restores the rows in ids and returns the procedure's success flag.
        /// </summary>
        public bool Restore(string ids)
        {
            // ids goes to the procedure unchanged, as in Delete.
            var idsParam = new SqlParameter
            {
                ParameterName = "ids",
                Value = ids,
            };

            var resultParam = new SqlParameter
            {
                ParameterName = "result",
                Value = false,
                Direction = ParameterDirection.Output,
            };

            context.Database.ExecuteSqlCommand(TransactionalBehavior.DoNotEnsureTransaction,
                "dbo.uspSMSInOutBox_Restore @ids, @result out",
                idsParam,
                resultParam);

            return (bool)resultParam.Value;
        }

        /// <summary>
        /// rebuildTodayFact and givenMyDateTimeIsPriority are passed through to the report
        /// procedure. The total count comes from the first row.
        /// </summary>
        public IEnumerable<OperatorSendReport> OperatorSendReport(int userId, bool rebuildTodayFact, int pageIndex, int pageSize, DateTime startDateTime, DateTime endDateTime, OperatorSendReportSeparationType separationType, out int totalRecordsCount, bool givenMyDateTimeIsPriority = false)
        {
            totalRecordsCount = 0;

            var userIdParam = new SqlParameter
            {
                ParameterName = "userId",
                Value = userId,
            };

            var rebuildTodayFactParam = new SqlParameter
            {
                ParameterName = "rebuildTodayFact",
                Value = rebuildTodayFact,
            };

            // separationType goes through GetValue(), while SmsMonitoring sends its direction as a
            // raw int.
            var separationTypeParam = new SqlParameter
            {
                ParameterName = "separationType",
                Value = separationType.GetValue(),
            };

            var pageIndexParam = new SqlParameter
            {
                ParameterName = "pageIndex",
                Value = pageIndex,
            };

            var pageSizeParam = new SqlParameter
            {
                ParameterName = "pageSize",
                Value = pageSize,
            };

            var startDateTimeParam = new SqlParameter
            {
                ParameterName = "startDateTime",
                Value = startDateTime,
            };

            var endDateTimeParam = new SqlParameter
            {
                ParameterName = "endDateTime",
                Value = endDateTime,
            };
            // Defaults to false when the caller leaves givenMyDateTimeIsPriority out. The SQL name
            // differs from the C# argument name.
            var isMyDateTimePriority = new SqlParameter
            {
                ParameterName = "isMyDateTimePriority",
                Value = givenMyDateTimeIsPriority,
            };


            var result = context.Database.SqlQuery<OperatorSendReport>(
                "dbo.uspSMSInOutBox_Report_OperatorSend @userId, @rebuildTodayFact, @separationType, @startDateTime, @endDateTime, @pageIndex, @pageSize, @isMyDateTimePriority ",
                userIdParam,
                rebuildTodayFactParam,
                separationTypeParam,
                startDateTimeParam,
                endDateTimeParam,
                pageIndexParam,
                pageSizeParam,
                isMyDateTimePriority).ToList();

            // Same first-row convention as SmsSummaryReport for reading the total.
            var item = result.FirstOrDefault();

            if (item != null)
            {
                totalRecordsCount = item.TotalRecordsCount;
            }

            return result;
        }

        /// <summary>
        /// The query text is passed as given. Unlike the list methods, it is not trimmed or
        /// converted with ToArabic, and a null value here means the parameter is not sent.
        /// </summary>
        public IEnumerable<SMSInOutBoxList> OperatorSendDetailsReport(int userId, int pageIndex, int pageSize, DateTime startDateTime, DateTime endDateTime, int sendMethod, string query, out int totalRecordsCount)
        {
            totalRecordsCount = 0;

            var userIdParam = new SqlParameter
            {
                ParameterName = "userId",
                Value = userId,
            };

            var pageIndexParam = new SqlParameter
            {
                ParameterName = "pageIndex",
                Value = pageIndex,
            };

            var pageSizeParam = new SqlParameter
            {
                ParameterName = "pageSize",
                Value = pageSize,
            };

            var startDateTimeParam = new SqlParameter
            {
                ParameterName = "startDateTime",
                Value = startDateTime,
            };

            var endDateTimeParam = new SqlParameter
            {
                ParameterName = "endDateTime",
                Value = endDateTime,
            };

            var sendMethodParam = new SqlParameter
            {
                ParameterName = "sendMethod",
                Value = sendMethod,
            };

            // A null query is sent as an empty string, so this parameter is always supplied.
            var queryParam = new SqlParameter
            {
                ParameterName = "query",
                Value = query ?? string.Empty,
            };

            var result = context.Database.SqlQuery<SMSInOutBoxList>(
                "dbo.uspSMSInOutBox_ReportDetails @userId, @startDateTime, @endDateTime, @pageIndex, @pageSize, @sendMethod, @query ",
                userIdParam,
                startDateTimeParam,
                endDateTimeParam,
                pageIndexParam,
                pageSizeParam,
                sendMethodParam, queryParam).ToList();

            var item = result.FirstOrDefault();

            if (item != null)
            {
                totalRecordsCount = item.TotalRecordsCount;
            }

            return result;
        }

        /// <summary>
        /// Delete procedure for scheduled group sends. UsanceGroupSendDelete calls the same
        /// procedure.
        /// </summary>
        public bool ScheduledGroupSendDelete(string ids)
        {
            var idsParam = new SqlParameter
            {
                ParameterName = "ids",
                Value = ids,
            };

            var resultParam = new SqlParameter
            {
                ParameterName = "result",
                Value = false,
                Direction = ParameterDirection.Output,
            };

            context.Database.ExecuteSqlCommand(TransactionalBehavior.DoNotEnsureTransaction,
                "dbo.uspSMSInOutBox_ScheduledGroupSendDelete @ids, @result out",
                idsParam,
                resultParam);

            return (bool)resultParam.Value;
        }

        /// <summary>
        /// Hands the message id and the recurrence id to the schedule procedure. Nothing is read
        /// back.
        /// </summary>
        public void DoUpdateNextOccurrenceDateTimeAndDesc(int id, int taskRecurrenceId)
        {
            var idParam = new SqlParameter
            {
                ParameterName = "smsInOutBoxId",
                Value = id,
            };

            var taskRecurrenceIdParam = new SqlParameter
            {
                ParameterName = "taskRecurrenceId",
                Value = taskRecurrenceId,
            };

            context.Database.ExecuteSqlCommand(TransactionalBehavior.DoNotEnsureTransaction,
                              "dbo.uspSMSInOutBox_Schedule_UpdateNextOccurrenceDateTimeAndDesc @smsInOutBoxId, @taskRecurrenceId",
                              idParam,
                              taskRecurrenceIdParam);
        }

        /// <summary>
        /// Passes groupId and the ids to the transfer procedure and returns its flag. ids is
        /// normalised with FixInWhereClauseValues, as in BulkChangeStatus.
        /// </summary>
        public bool TransferToGroup(int groupId, string ids)
        {
            var groupIdParam = new SqlParameter
            {
                ParameterName = "groupId",
                Value = groupId,
            };

            var idsParam = new SqlParameter
            {
                ParameterName = "ids",
                Value = ids.FixInWhereClauseValues(),
            };

            var resultParam = new SqlParameter
            {
                ParameterName = "result",
                Value = false,
                Direction = ParameterDirection.Output,
            };

            // In T-SQL, output and out are the same keyword, so this call text behaves like the
            // ones that use out.
            context.Database.ExecuteSqlCommand(TransactionalBehavior.DoNotEnsureTransaction,
                                          "dbo.uspSMSInOutBox_TransferToGroup @groupId, @ids, @result output",
                                          groupIdParam,
                                          idsParam,
                                          resultParam);

            return (bool)resultParam.Value;
        }

        /// <summary>
        /// Passes the phone book event id to its procedure and returns the procedure's flag.
        /// </summary>
        public bool UpdatePhoneBookEventLink(int phoneBookEventId)
        {
            var phoneBookEventIdParam = new SqlParameter
            {
                ParameterName = "phoneBookEventId",
                Value = phoneBookEventId,
            };

            var resultParam = new SqlParameter
            {
                ParameterName = "result",
                Value = false,
                Direction = ParameterDirection.Output,
            };

            context.Database.ExecuteSqlCommand(TransactionalBehavior.DoNotEnsureTransaction,
                                          "dbo.uspSMSInOutBox_SetNullPhoneBookEventLink @phoneBookEventId, @result out",
                                          phoneBookEventIdParam,
                                          resultParam);

            return (bool)resultParam.Value;
        }

        /// <summary>
        /// Collapses duplicate contacts into one row per BankContactId with its count. For example,
        /// ids 5, 5 and 7 give (5, "2") and (7, "1"). The Count column is declared as string to
        /// match dbo.RegionalSendBankContactType.
        /// </summary>
        public bool SaveBankContacts(int id, IEnumerable<RegionalSendBankContactNumber> bankContacts)
        {
            var bankContactTable = new DataTable();
            bankContactTable.Columns.Add("BankContactId", typeof(int));
            bankContactTable.Columns.Add("Count", typeof(string));

            // ToList enumerates the input once before grouping, and a null bankContacts throws
            // ArgumentNullException. The grouping runs in memory, so the table gets one row per
            // distinct BankContactId.
            foreach (var kvp in bankContacts.ToList().GroupBy(x => x.BankContactId).Select(g => new { BankContactId = g.Key, Count = g.Count() }))
            {
                bankContactTable.Rows.Add(kvp.BankContactId, kvp.Count);
            }

            var smsInOutBoxIdParam = new SqlParameter
            {
                ParameterName = "smsInOutBoxId",
                Value = id,
            };

            // Table-valued parameter of type dbo.RegionalSendBankContactType. The two columns
            // added above must follow that type's column order.
            var bankContactsParam = new SqlParameter
            {
                ParameterName = "bankContacts",
                SqlDbType = SqlDbType.Structured,
                Value = bankContactTable,
                TypeName = "dbo.RegionalSendBankContactType",
            };

            var resultParam = new SqlParameter
            {
                ParameterName = "result",
                Value = false,
                Direction = ParameterDirection.Output,
            };

            context.Database.ExecuteSqlCommand(TransactionalBehavior.DoNotEnsureTransaction,
                "dbo.uspSMSInOutBox_SaveBankContacts @smsInOutBoxId, @bankContacts, @result out",
                smsInOutBoxIdParam,
                bankContactsParam,
                resultParam);

            return (bool)resultParam.Value;
        }

        /// <summary>
        /// Deferred. The procedure runs when the caller enumerates, and again for each further
        /// enumeration.
        /// </summary>
        public IEnumerable<SMSOutBoxBankContact> GetBankContactNames(int id)
        {
            var smsInOutBoxIdParam = new SqlParameter
            {
                ParameterName = "smsInOutBoxId",
                Value = id,
            };

            return context.Database.SqlQuery<SMSOutBoxBankContact>(
                "dbo.uspSMSInOutBox_GetBankContactNames @smsInOutBoxId", smsInOutBoxIdParam);
        }

        /// <summary>
        /// ToList runs the procedure now. delayMinute is passed as an int without any range check.
        /// </summary>
        public IEnumerable<PendingSMSNotification> GetPendingSmsForNotification(int userId, int delayMinute)
        {
            var userIdParam = new SqlParameter
            {
                ParameterName = "userId",
                Value = userId,
            };

            var delayMinuteParam = new SqlParameter
            {
                ParameterName = "delayMinute",
                Value = delayMinute
            };

            return context.Database.SqlQuery<PendingSMSNotification>(
                "dbo.uspSMSInOutBox_GetPendingSMSForNotification @userId, @delayMinute",
                userIdParam, delayMinuteParam).ToList();
        }

        /// <summary>
        /// Manual refund check. RestoreDetailsFromArchive calls the same rollback procedure as
        /// DoManualRollbackSmsInOutBoxDetails.
        /// </summary>
        public bool DoManualCheckRefund(int id)
        {
            var idParam = new SqlParameter
            {
                ParameterName = "smsInOutBoxId",
                Value = id,
            };

            var resultParam = new SqlParameter
            {
                ParameterName = "result",
                Value = false,
                Direction = ParameterDirection.Output,
            };

            context.Database.ExecuteSqlCommand(TransactionalBehavior.DoNotEnsureTransaction,
                                       "dbo.usp_Manual_CheckRefund @smsInOutBoxId, @result out",
                                       idParam,
                                       resultParam);

            return (bool)resultParam.Value;
        }

        /// <summary>
        /// Calls the same procedure as RestoreDetailsFromArchive. The two methods differ only in
        /// name.
        /// </summary>
        public void DoManualRollbackSmsInOutBoxDetails(int id)
        {
            var idParam = new SqlParameter
            {
                ParameterName = "smsInOutBoxId",
                Value = id,
            };

            context.Database.ExecuteSqlCommand(TransactionalBehavior.DoNotEnsureTransaction,
                                          "dbo.usp_Manual_RollbackSMSInOutBoxDetails @smsInOutBoxId", idParam);
        }

        /// <summary>
        /// Counts the transactions linked to this message. This is used as the number of refund
        /// transactions.
        /// </summary>
        public int SmsRefundTransctionCount(int id)
        {
            // EF turns this into a COUNT query, so a message with no transactions gives 0.
            return context.Transactions.Count(x => x.SMSInOutBox_ID == id);
        }

        public int GetTotalTodaySmsSentCount(int userId)
        {
            var userIdParam = new SqlParameter
            {
                ParameterName = "userId",
                Value = userId,
            };

            var resultParam = new SqlParameter
            {
                ParameterName = "result",
                Value = 0,
                Direction = ParameterDirection.Output,
            };

            context.Database.ExecuteSqlCommand(TransactionalBehavior.DoNotEnsureTransaction,
                                          "dbo.uspSMSInOutBox_GetTotalTodaySMSSentCount @userId, @result out",
                                          userIdParam,
                                          resultParam);

            return (int)resultParam.Value;
        }

        /// <summary>
        /// Same int-output pattern as GetTotalTodaySmsSentCount, with a different procedure.
        /// </summary>
        public int GetSmsWaitForConfirmCount(int userId)
        {
            var userIdParam = new SqlParameter
            {
                ParameterName = "userId",
                Value = userId,
            };

            var resultParam = new SqlParameter
            {
                ParameterName = "result",
                Value = 0,
                Direction = ParameterDirection.Output,
            };

            context.Database.ExecuteSqlCommand(TransactionalBehavior.DoNotEnsureTransaction,
                                          "dbo.uspSMSInOutBox_GetSmsWaitForConfirmCount @userId, @result out",
                                          userIdParam,
                                          resultParam);

            return (int)resultParam.Value;
        }

        /// <summary>
        /// Returns the cost that the procedure computes for one message, read from a decimal
        /// output.
        /// </summary>
        public decimal GetSmsPriceCost(int id)
        {
            SqlParameter smsInOutBoxIdParam = new SqlParameter
            {
                ParameterName = "smsInOutBoxId",
                Value = id
            };

            // A decimal output parameter with precision 19 and scale 4, like the other cost
            // outputs. Convert.ToDecimal reads it without a cast from a boxed type.
            SqlParameter resultParam = new SqlParameter
            {
                ParameterName = "result",
                SqlDbType = SqlDbType.Decimal,
                Precision = 19,
                Scale = 4,
                Value = 0,
                Direction = ParameterDirection.Output
            };

            context.Database.ExecuteSqlCommand(TransactionalBehavior.DoNotEnsureTransaction,
                "dbo.uspSMSInOutBox_CalcSmsPrimeCost @smsInOutBoxId, @result out",
                smsInOutBoxIdParam,
                resultParam);

            // A NULL output arrives as DBNull, and Convert.ToDecimal then throws
            // InvalidCastException.
            return Convert.ToDecimal(resultParam.Value);
        }

        /// <summary>
        /// Both counts come back through separate int outputs in a single call.
        /// </summary>
        public void GetSmsCommandInboxInfo(int userId, out int readedCount, out int unreadedCount)
        {
            var userIdParam = new SqlParameter
            {
                ParameterName = "userId",
                Value = userId,
            };

            var readedCountParam = new SqlParameter
            {
                ParameterName = "readedCount",
                Value = 0,
                Direction = ParameterDirection.Output,
            };

            var unreadedCountParam = new SqlParameter
            {
                ParameterName = "unreadedCount",
                Value = 0,
                Direction = ParameterDirection.Output,
            };

            context.Database.ExecuteSqlCommand(TransactionalBehavior.DoNotEnsureTransaction,
                "dbo.uspSMSInOutBox_SmsCommand_Inbox @userId, @readedCount out, @unreadedCount out",
                userIdParam, readedCountParam, unreadedCountParam);

            // A NULL in either output makes its cast throw InvalidCastException.
            readedCount = (int)readedCountParam.Value;
            unreadedCount = (int)unreadedCountParam.Value;
        }

        /// <summary>
        /// A single int output, handed back through the out parameter.
        /// </summary>
        public void GetSmsCommandOutboxInfo(int userId, out int todayTotalSentCount)
        {
            var userIdParam = new SqlParameter
            {
                ParameterName = "userId",
                Value = userId,
            };

            var todayTotalSentCountParam = new SqlParameter
            {
                ParameterName = "todayTotalSentCount",
                Value = 0,
                Direction = ParameterDirection.Output,
            };

            context.Database.ExecuteSqlCommand(TransactionalBehavior.DoNotEnsureTransaction,
                "dbo.uspSMSInOutBox_SmsCommand_Outbox @userId, @todayTotalSentCount out",
                userIdParam, todayTotalSentCountParam);

            todayTotalSentCount = (int)todayTotalSentCountParam.Value;
        }

        /// <summary>
        /// Confirms all the user's messages that match query. The result flag comes from the
        /// procedure.
        /// </summary>
        public bool DoSmsCommandConfirmAll(int userId, string query)
        {
            var userIdParam = new SqlParameter
            {
                ParameterName = "userId",
                Value = userId,
            };

            // query is sent as given, or as an empty string when null. Unlike in the list methods,
            // it is not trimmed or converted.
            var queryparam = new SqlParameter
            {
                ParameterName = "query",
                Value = query ?? string.Empty,
            };

            var resultParam = new SqlParameter
            {
                ParameterName = "result",
                Value = false,
                Direction = ParameterDirection.Output,
            };

            context.Database.ExecuteSqlCommand(TransactionalBehavior.DoNotEnsureTransaction, "dbo.uspSMSInOutBox_SmsCommand_ConfirmAll @userId, @query, @result out",
                userIdParam, queryparam, resultParam);

            return (bool)resultParam.Value;
        }

        /// <summary>
        /// Returns a deferred query. pageIndex defaults to 1 and pageSize to 10.
        /// </summary>
        public IEnumerable<OperatorSendQualityReport> GetOperatorSendQualityReport(int userId, DateTime startDateTime, DateTime endDateTime, int pageIndex = 1, int pageSize = 10)
        {
            var userIdParam = new SqlParameter
            {
                ParameterName = "userId",
                Value = userId,
            };

            var pageIndexParam = new SqlParameter
            {
                ParameterName = "pageIndex",
                Value = pageIndex,
            };

            var pageSizeParam = new SqlParameter
            {
                ParameterName = "pageSize",
                Value = pageSize,
            };

            var startDateTimeParam = new SqlParameter
            {
                ParameterName = "startDateTime",
                Value = startDateTime,
            };

            var endDateTimeParam = new SqlParameter
            {
                ParameterName = "endDateTime",
                Value = endDateTime,
            };

            // The call text puts the dates before the paging values, which does not match the
            // argument list order. The arguments bind by name.
            return context.Database.SqlQuery<OperatorSendQualityReport>(
                "dbo.uspSMSInOutBox_Report_OperatorSend_Delivered_ByRouteNumber @userId, @startDateTime, @endDateTime, @pageIndex, @pageSize",
                userIdParam,
                startDateTimeParam,
                endDateTimeParam,
                pageIndexParam,
                pageSizeParam);
        }

        /// <summary>
        /// Runs the same procedure with the same arguments as ScheduledGroupSendDelete, so the two
        /// give the same result for the same ids.
        /// </summary>
        public bool UsanceGroupSendDelete(string ids)
        {
            var idsParam = new SqlParameter
            {
                ParameterName = "ids",
                Value = ids,
            };

            var resultParam = new SqlParameter
            {
                ParameterName = "result",
                Value = false,
                Direction = ParameterDirection.Output,
            };

            context.Database.ExecuteSqlCommand(TransactionalBehavior.DoNotEnsureTransaction,
                "dbo.uspSMSInOutBox_ScheduledGroupSendDelete @ids, @result out",
                idsParam,
                resultParam);

            return (bool)resultParam.Value;
        }

        /// <summary>
        /// Pulls up to batchCount messages ready for this route. The query is deferred.
        /// </summary>
        public IEnumerable<SMSInOutBoxReadyToSend> GetWaitForSendList(int userId, string smsRouteName, int batchCount)
        {
            var userIdParam = new SqlParameter
            {
                ParameterName = "userId",
                Value = userId,
            };

            var smsRouteNameParam = new SqlParameter
            {
                ParameterName = "smsRouteName",
                Value = smsRouteName,
            };

            var batchCountParam = new SqlParameter
            {
                ParameterName = "batchCount",
                Value = batchCount,
            };

            // Each enumeration of the returned sequence runs the procedure again, so enumerating
            // twice calls it twice.
            return context.Database.SqlQuery<SMSInOutBoxReadyToSend>(
                "dbo.uspSMSInOutBox_GetWaitForSendList @userId, @smsRouteName, @batchCount",
                userIdParam,
                smsRouteNameParam,
                batchCountParam);
        }

        /// <summary>
        /// Same arguments and result type as GetWaitForSendList, calling a separately named
        /// procedure.
        /// </summary>
        public IEnumerable<SMSInOutBoxReadyToSend> GetWaitForSendList_Test(int userId, string smsRouteName, int batchCount)
        {
            var userIdParam = new SqlParameter
            {
                ParameterName = "userId",
                Value = userId,
            };

            var smsRouteNameParam = new SqlParameter
            {
                ParameterName = "smsRouteName",
                Value = smsRouteName,
            };

            var batchCountParam = new SqlParameter
            {
                ParameterName = "batchCount",
                Value = batchCount,
            };

            return context.Database.SqlQuery<SMSInOutBoxReadyToSend>(
                "dbo.uspSMSInOutBox_GetWaitForSendList_TestZaldenex @userId, @smsRouteName, @batchCount",
                userIdParam,
                smsRouteNameParam,
                batchCountParam);
        }

        /// <summary>
        /// Takes no route name. The procedure receives only the user id and the batch size.
        /// </summary>
        public IEnumerable<VoiceSMSInOutBoxReadyToSend> GetWaitForSendList_VoiceSMS(int userId, int batchCount)
        {
            var userIdParam = new SqlParameter
            {
                ParameterName = "userId",
                Value = userId,
            };

            var batchCountParam = new SqlParameter
            {
                ParameterName = "batchCount",
                Value = batchCount,
            };

            return context.Database.SqlQuery<VoiceSMSInOutBoxReadyToSend>(
                "dbo.uspSMSInOutBox_GetWaitForSendList_VoiceMessage @userId, @batchCount",
                userIdParam,
                batchCountParam);
        }

        /// <summary>
        /// Deferred call with no arguments. Rows map to InvalidSmsCostRefundList by column name.
        /// </summary>
        public IEnumerable<InvalidSmsCostRefundList> GetUserInvaildSmsCostRefund()
        {
            return context.Database.SqlQuery<InvalidSmsCostRefundList>("dbo.uspSMSInOutBox_GetInvalidRefunds");
        }

        /// <summary>
        /// Deferred call with no arguments, like GetUserInvaildSmsCostRefund.
        /// </summary>
        public IEnumerable<InvalidSmsForDecBedehkaranList> GetInvalidSmsForDecBedehkaran()
        {
            return context.Database.SqlQuery<InvalidSmsForDecBedehkaranList>("dbo.uspSMSInOutBox_GetInvalidSmsForDecBedehkaran");
        }

        /// <summary>
        /// Returns the procedure's bit for one message id, read as in UpdateStatus.
        /// </summary>
        public bool CheckForMultipleSend(int id)
        {
            var idParam = new SqlParameter
            {
                ParameterName = "smsInOutBoxId",
                Value = id,
            };

            var resultParam = new SqlParameter
            {
                ParameterName = "result",
                Value = false,
                Direction = ParameterDirection.Output,
            };

            context.Database.ExecuteSqlCommand(TransactionalBehavior.DoNotEnsureTransaction,
                "dbo.uspSMSInOutBox_CheckForMultipleSend @smsInOutBoxId, @result out",
                idParam,
                resultParam);

            return (bool)resultParam.Value;
        }

        public bool ExistsRefundInDeliveryReport(int id, SMSRoutes smsRouteId, out string errorMessage)
        {
            var idParam = new SqlParameter
            {
                ParameterName = "smsInOutBoxId",
                Value = id,
            };

            // The route goes through GetValue(), so the procedure receives its numeric value under
            // the name smsRouteId.
            var smsRouteIdParam = new SqlParameter
            {
                ParameterName = "smsRouteId",
                Value = smsRouteId.GetValue(),
            };

            // Size 100 bounds the string that can come back. The empty-string seed makes SqlClient
            // type it as a string output.
            var errorMessageParam = new SqlParameter
            {
                ParameterName = "errorMessage",
                Value = string.Empty,
                Size = 100,
                Direction = ParameterDirection.Output,
            };

            var resultParam = new SqlParameter
            {
                ParameterName = "result",
                Value = false,
                Direction = ParameterDirection.Output,
            };

            context.Database.ExecuteSqlCommand(TransactionalBehavior.DoNotEnsureTransaction,
                "dbo.uspSMSInOutBox_ExistsRefundInDeliveryReport @smsInOutBoxId, @smsRouteId, @errorMessage out, @result out",
                idParam,
                smsRouteIdParam,
                errorMessageParam,
                resultParam);

            // A NULL message makes this string cast throw InvalidCastException before the result
            // flag is read.
            errorMessage = (string)errorMessageParam.Value;

            return (bool)resultParam.Value;
        }

        /// <summary>
        /// Bit output for one message id, read as in UpdateStatus.
        /// </summary>
        public bool DeliveryReportIsDone(int id)
        {
            var idParam = new SqlParameter
            {
                ParameterName = "smsInOutBoxId",
                Value = id,
            };

            var resultParam = new SqlParameter
            {
                ParameterName = "result",
                Value = false,
                Direction = ParameterDirection.Output,
            };

            context.Database.ExecuteSqlCommand(TransactionalBehavior.DoNotEnsureTransaction,
                "dbo.uspSMSInOutBox_DeliveryReportIsDone @smsInOutBoxId, @result out",
                idParam,
                resultParam);

            return (bool)resultParam.Value;
        }

        /// <summary>
        /// Bit output from the CanShowDelivery procedure for one message id.
        /// </summary>
        public bool CanShowDeliveryForBedUserReport(int id)
        {
            var idParam = new SqlParameter
            {
                ParameterName = "smsInOutBoxId",
                Value = id,
            };

            var resultParam = new SqlParameter
            {
                ParameterName = "result",
                Value = false,
                Direction = ParameterDirection.Output,
            };

            context.Database.ExecuteSqlCommand(TransactionalBehavior.DoNotEnsureTransaction,
                "dbo.uspSMSInOutBox_CanShowDelivery @smsInOutBoxId, @result out",
                idParam,
                resultParam);

            return (bool)resultParam.Value;
        }

        /// <summary>
        /// The try block only covers building the query. Because SqlQuery is deferred, errors
        /// raised while the caller enumerates are not logged here.
        /// </summary>
        public IEnumerable<CorrespondingAndIntelligentReadyToSend> GetCorrespondingAndIntelligentWaitForSendList(int userId, string smsRouteName, int batchCount)
        {
            try
            {
                var userIdParam = new SqlParameter
                {
                    ParameterName = "userId",
                    Value = userId,
                };

                var smsRouteNameParam = new SqlParameter
                {
                    ParameterName = "smsRouteName",
                    Value = smsRouteName,
                };

                var batchCountParam = new SqlParameter
                {
                    ParameterName = "batchCount",
                    Value = batchCount,
                };

                return context.Database.SqlQuery<CorrespondingAndIntelligentReadyToSend>(
                    "dbo.uspCorrespondingAndIntelligentSend_GetWaitForSendList @userId, @smsRouteName, @batchCount",
                    userIdParam,
                    smsRouteNameParam,
                    batchCountParam);
            }
            catch (Exception ex)
            {
                // The exception is logged with its formatted message and then rethrown with
                // throw;, which keeps the original stack trace.
                QuickLog.Log("call CorrespondingAndIntelligentReadyToSend sp error", ex.GetExceptionErrorMessage(), "");
                throw;
            }
        }

        /// <summary>
        /// Same arguments, mapping and logging as GetCorrespondingAndIntelligentWaitForSendList,
        /// calling a separately named procedure.
        /// </summary>
        public IEnumerable<CorrespondingAndIntelligentReadyToSend> GetCorrespondingAndIntelligentWaitForSendList_Temp(int userId, string smsRouteName, int batchCount)
        {
            try
            {
                var userIdParam = new SqlParameter
                {
                    ParameterName = "userId",
                    Value = userId,
                };

                var smsRouteNameParam = new SqlParameter
                {
                    ParameterName = "smsRouteName",
                    Value = smsRouteName,
                };

                var batchCountParam = new SqlParameter
                {
                    ParameterName = "batchCount",
                    Value = batchCount,
                };

                return context.Database.SqlQuery<CorrespondingAndIntelligentReadyToSend>(
                    "dbo.uspCorrespondingAndIntelligentSend_GetWaitForSendList_TempZaldenex @userId, @smsRouteName, @batchCount",
                    userIdParam,
                    smsRouteNameParam,
                    batchCountParam);
            }
            catch (Exception ex)
            {
                QuickLog.Log("call CorrespondingAndIntelligentReadyToSend sp error", ex.GetExceptionErrorMessage(), "");
                throw;
            }
        }

        /// <summary>
        /// The DataTable must already have the column layout of dbo.SmsInOutBoxDetailCalcCostType.
        /// This overload of ExecuteSqlCommand uses EF's default transactional behaviour.
        /// </summary>
        public void BatchUpdateDetailSmsCost(DataTable smsInOutBoxDetail)
        {
            // SqlDbType.Structured together with TypeName makes this a table-valued parameter. The
            // DataTable is sent as given, with no check on its rows here.
            var smsInOutBoxDetailParam = new SqlParameter
            {
                ParameterName = "smsInOutBoxDetails",
                SqlDbType = SqlDbType.Structured,
                Value = smsInOutBoxDetail,
                TypeName = "dbo.SmsInOutBoxDetailCalcCostType",
            };

            context.Database.ExecuteSqlCommand(
                "dbo.uspSMSInOutBoxDetails_BatchUpdateSmsCost @smsInOutBoxDetails",
                smsInOutBoxDetailParam);
        }

        /// <summary>
        /// Updates the status of many ids at once through dbo.IntegerArrayTableType. An empty or
        /// null desc is sent as DBNull.
        /// </summary>
        public void UpdateBatchStatus(int[] ids, SMSStatus status, string desc = null)
        {
            // A null ids array throws NullReferenceException in the foreach. Duplicate ids become
            // duplicate rows.
            var dataTable = new DataTable();
            dataTable.Columns.Add("Id", typeof(int));

            foreach (var id in ids)
            {
                dataTable.Rows.Add(id);
            }

            var smsInOutBoxIdParam = new SqlParameter
            {
                ParameterName = "smsInOutBoxIds",
                SqlDbType = SqlDbType.Structured,
                Value = dataTable,
                TypeName = "dbo.IntegerArrayTableType",
            };

            var statusParam = new SqlParameter
            {
                ParameterName = "status",
                Value = status.GetValue(),
            };

            var descriptionParam = new SqlParameter
            {
                ParameterName = "desc",
                Value = !string.IsNullOrEmpty(desc) ? desc : (object)DBNull.Value,
            };

            // There is no TransactionalBehavior argument, so EF wraps the call in its own
            // transaction when none is open.
            context.Database.ExecuteSqlCommand(
                "dbo.uspSMSInOutBox_UpdateBatchStatus @smsInOutBoxIds, @status, @desc",
                smsInOutBoxIdParam,
                statusParam,
                descriptionParam);
        }

        /// <summary>
        /// Deferred call with no arguments. Rows map by column name to
        /// CorrespondingAndIntelligentAutoDelivery.
        /// </summary>
        public IEnumerable<CorrespondingAndIntelligentAutoDelivery> GetCorrespondingAndIntelligentNeedAutoDeliveryReport()
        {
            return context.Database.SqlQuery<CorrespondingAndIntelligentAutoDelivery>("dbo.uspCorrespondingAndIntelligentSend_GetNeedAutoDeliveryReport");
        }

        /// <summary>
        /// Only an output bit is exchanged. No input is passed.
        /// </summary>
        public bool CorrespondingAndIntelligentSendHasItemForSend()
        {
            var resultParam = new SqlParameter
            {
                ParameterName = "result",
                Value = false,
                Direction = ParameterDirection.Output,
            };

            context.Database.ExecuteSqlCommand(TransactionalBehavior.DoNotEnsureTransaction,
                "dbo.uspCorrespondingAndIntelligentSend_HasItemForSend @result out",
                resultParam);

            return (bool)resultParam.Value;
        }

        /// <summary>
        /// Returns the procedure's integer state for the refund of this message.
        /// </summary>
        public int CheckSmsRefundIsDone(int id)
        {
            // Int output seeded with 0. The meaning of each value returned is defined by the
            // procedure.
            var idParam = new SqlParameter
            {
                ParameterName = "smsInOutBoxId",
                Value = id,
            };

            var resultParam = new SqlParameter
            {
                ParameterName = "result",
                Value = 0,
                Direction = ParameterDirection.Output,
            };

            context.Database.ExecuteSqlCommand(TransactionalBehavior.DoNotEnsureTransaction,
                "dbo.uspTransactions_CheckSmsRefundIsDone @smsInOutBoxId, @result out",
                idParam,
                resultParam);

            return (int)resultParam.Value;
        }

        public IEnumerable<string> GetAllMobileNumbersOf(string ids, SMSDirectionType directionType)
        {
            // ids goes unchanged, without FixInWhereClauseValues, while directionType goes through
            // GetValue().
            var smsInOutBoxIdsParam = new SqlParameter
            {
                ParameterName = "smsInOutBoxIds",
                Value = ids,
            };

            var directionTypeParam = new SqlParameter
            {
                ParameterName = "directionType",
                Value = directionType.GetValue(),
            };

            // Size -1 marks the output as max length, so a long number list is not cut off.
            var resultParam = new SqlParameter
            {
                ParameterName = "result",
                Value = string.Empty,
                Size = -1,
                Direction = ParameterDirection.Output,
            };

            context.Database.ExecuteSqlCommand(TransactionalBehavior.DoNotEnsureTransaction,
                "dbo.uspSmsInOutBox_GetAllMobileNumbersOf @smsInOutBoxIds, @directionType, @result out",
                smsInOutBoxIdsParam,
                directionTypeParam,
                resultParam);

            // The procedure returns one comma-joined string. An empty result gives a one-element
            // array holding an empty string, and a DBNull value makes the cast throw.
            return ((string)resultParam.Value).Split(',');
        }

        /// <summary>
        /// Same parameter shapes and ids normalisation as TransferToGroup, calling the inbox
        /// procedure.
        /// </summary>
        public bool SmsInBoxTransferToGroup(int groupId, string ids)
        {
            var groupIdParam = new SqlParameter
            {
                ParameterName = "groupId",
                Value = groupId,
            };

            var idsParam = new SqlParameter
            {
                ParameterName = "ids",
                Value = ids.FixInWhereClauseValues(),
            };

            var resultParam = new SqlParameter
            {
                ParameterName = "result",
                Value = false,
                Direction = ParameterDirection.Output,
            };

            context.Database.ExecuteSqlCommand(TransactionalBehavior.DoNotEnsureTransaction,
                "dbo.uspSmsInBox_TransferToGroup @groupId, @ids, @result output",
                groupIdParam,
                idsParam,
                resultParam);

            return (bool)resultParam.Value;
        }

        public IEnumerable<SMSInOutBoxList> SmsInboxList(int userId, int groupId, bool showDeleted, string query, int pageIndex, int pageSize, out int totalRecordsCount)
        {
            // The inbox list normalises its search text the same way as the outbox List.
            query = (query ?? string.Empty).Trim().ToArabic();

            var userIdParam = new SqlParameter
            {
                ParameterName = "userId",
                Value = userId,
            };

            var groupIdParam = new SqlParameter
            {
                ParameterName = "groupId",
                Value = groupId,
            };

            var showDeletedParam = new SqlParameter
            {
                ParameterName = "showDeleted",
                Value = showDeleted,
            };

            var pageIndexParam = new SqlParameter
            {
                ParameterName = "pageIndex",
                Value = pageIndex,
            };

            var pageSizeParam = new SqlParameter
            {
                ParameterName = "pageSize",
                Value = pageSize,
            };

            var queryParam = new SqlParameter
            {
                ParameterName = "query",
                Value = query,
            };

            var totalRecordsCountParam = new SqlParameter
            {
                ParameterName = "totalRecordsCount",
                Value = 0,
                Direction = ParameterDirection.Output,
            };

            // ToList reads all rows, after which @totalRecordsCount holds the total.
            var result = context.Database.SqlQuery<SMSInOutBoxList>(
                "dbo.uspSmsInBox_List @userId, @groupId, @showDeleted, @query, @pageIndex, @pageSize, @totalRecordsCount out",
                userIdParam, groupIdParam, showDeletedParam, queryParam, pageIndexParam, pageSizeParam, totalRecordsCountParam).ToList();

            totalRecordsCount = (int)totalRecordsCountParam.Value;

            return result;
        }

        /// <summary>
        /// Advanced inbox search. Only content is trimmed and converted, the number filters are
        /// passed untouched, and the dates are optional.
        /// </summary>
        public IEnumerable<SMSInOutBoxList> SmsInboxAdvancedList(int userId, int groupId, bool showDeleted, string content, string senderNumber, string receiverNumber, DateTime? startDate, DateTime? endDate, int pageIndex, int pageSize, bool searchArchive, out int totalRecordsCount)
        {
            content = (content ?? string.Empty).Trim().ToArabic();

            var userIdParam = new SqlParameter
            {
                ParameterName = "userId",
                Value = userId,
            };

            var groupIdParam = new SqlParameter
            {
                ParameterName = "groupId",
                Value = groupId,
            };

            var showDeletedParam = new SqlParameter
            {
                ParameterName = "showDeleted",
                Value = showDeleted,
            };

            var contentParam = new SqlParameter
            {
                ParameterName = "content",
                Value = content,
            };

            // A null senderNumber leaves Value null, which SqlClient treats as not supplying the
            // parameter at all, unlike DBNull. The call then relies on the procedure having a
            // default for it. receiverNumber behaves the same way.
            var senderNumberParam = new SqlParameter
            {
                ParameterName = "senderNumber",
                Value = senderNumber,
            };

            var receiverNumberParam = new SqlParameter
            {
                ParameterName = "receiverNumber",
                Value = receiverNumber,
            };

            var startDateParam = new SqlParameter
            {
                ParameterName = "startDate",
                SqlDbType = SqlDbType.DateTime,
                Value = startDate ?? (object)DBNull.Value,
            };

            var endDateParam = new SqlParameter
            {
                ParameterName = "endDate",
                SqlDbType = SqlDbType.DateTime,
                Value = endDate ?? (object)DBNull.Value,
            };

            var pageIndexParam = new SqlParameter
            {
                ParameterName = "pageIndex",
                Value = pageIndex,
            };

            var pageSizeParam = new SqlParameter
            {
                ParameterName = "pageSize",
                Value = pageSize,
            };

            var totalRecordsCountParam = new SqlParameter
            {
                ParameterName = "totalRecordsCount",
                Value = 0,
                Direction = ParameterDirection.Output,
            };

            // The searchArchive parameter is typed as Bit explicitly.
            var searchArchiveParam = new SqlParameter
            {
                ParameterName = "searchArchive",
                SqlDbType = SqlDbType.Bit,
                Value = searchArchive
            };

            // searchArchive comes last in the call text, after the output. The arguments bind by
            // name.
            var result = context.Database.SqlQuery<SMSInOutBoxList>(
                "dbo.uspSmsInBox_List_Advanced @userId, @groupId, @showDeleted, @content, @senderNumber, @receiverNumber, @startDate, @endDate, @pageIndex, @pageSize,@totalRecordsCount out,@searchArchive ",
                userIdParam, groupIdParam, showDeletedParam, contentParam, senderNumberParam, receiverNumberParam, startDateParam, endDateParam, pageIndexParam, pageSizeParam, totalRecordsCountParam, searchArchiveParam).ToList();

            totalRecordsCount = (int)totalRecordsCountParam.Value;

            return result;
        }

        /// <summary>
        /// Returns the procedure's bit for this outbox id, read as in UpdateStatus.
        /// </summary>
        public bool SmsOutboxCanEdit(int id)
        {
            var smsOutboxIdParam = new SqlParameter
            {
                ParameterName = "smsOutboxId",
                Value = id,
            };

            var resultParam = new SqlParameter
            {
                ParameterName = "result",
                Value = false,
                Direction = ParameterDirection.Output,
            };

            context.Database.ExecuteSqlCommand(TransactionalBehavior.DoNotEnsureTransaction,
                "dbo.uspSmsOutbox_CanEdit @smsOutboxId, @result out",
                smsOutboxIdParam,
                resultParam);

            return (bool)resultParam.Value;
        }

        /// <summary>
        /// The parameter sizes limit what SqlClient sends: text 1000, numbers 50 and description
        /// 100 characters. A null folder or description becomes DBNull.
        /// </summary>
        public void SmsInBoxInsert(int userId, int? folderId, string receiveText, string fromNumber, string toNumber, string description)
        {
            var userIdParam = new SqlParameter
            {
                ParameterName = "userId",
                Value = userId,
            };

            var receiveTextParam = new SqlParameter
            {
                ParameterName = "receiveText",
                Value = receiveText,
                Size = 1000
            };

            var fromNumberParam = new SqlParameter
            {
                ParameterName = "fromNumber",
                Value = fromNumber,
                Size = 50
            };

            var toNumberParam = new SqlParameter
            {
                ParameterName = "toNumber",
                Value = toNumber,
                Size = 50,
            };

            // Typed Int, so a DBNull folder still goes out with an integer SQL type.
            var folderIdParam = new SqlParameter
            {
                ParameterName = "folderId",
                SqlDbType = SqlDbType.Int,
                Value = folderId ?? (object)DBNull.Value,
            };

            var descriptionParam = new SqlParameter
            {
                ParameterName = "description",
                Value = description ?? (object)DBNull.Value,
                Size = 100,
            };

            // The objects are passed in a different order from the call text. Binding by name puts
            // each value in its place.
            context.Database.ExecuteSqlCommand(TransactionalBehavior.DoNotEnsureTransaction,
                "dbo.uspSmsInBox_Insert @userId, @receiveText, @fromNumber, @toNumber, @folderId, @description",
                userIdParam,
                folderIdParam,
                receiveTextParam,
                fromNumberParam,
                toNumberParam,
                descriptionParam);
        }

        public bool SmsInBoxDelete(string ids, bool permanent)
        {
            var idsParam = new SqlParameter
            {
                ParameterName = "ids",
                Value = ids,
            };

            var permanentParam = new SqlParameter
            {
                ParameterName = "permanent",
                Value = permanent,
            };

            var resultParam = new SqlParameter
            {
                ParameterName = "result",
                Value = false,
                Direction = ParameterDirection.Output,
            };

            context.Database.ExecuteSqlCommand(TransactionalBehavior.DoNotEnsureTransaction,
                "dbo.uspSmsInBox_Delete @ids, @permanent, @result out",
                idsParam,
                permanentParam,
                resultParam);

            return (bool)resultParam.Value;
        }

        /// <summary>
        /// Inbox counterpart of Restore, with ids passed unchanged.
        /// </summary>
        public bool SmsInBoxRestore(string ids)
        {
            var idsParam = new SqlParameter
            {
                ParameterName = "ids",
                Value = ids,
            };

            var resultParam = new SqlParameter
            {
                ParameterName = "result",
                Value = false,
                Direction = ParameterDirection.Output,
            };

            context.Database.ExecuteSqlCommand(TransactionalBehavior.DoNotEnsureTransaction,
                "dbo.uspSmsInBox_Restore @ids, @result out",
                idsParam,
                resultParam);

            return (bool)resultParam.Value;
        }

        /// <summary>
        /// Advanced outbox search. Content is normalised, the number filters go as given, the dates
        /// may be null, and the total arrives through the output after the rows are read.
        /// </summary>
        public IEnumerable<SMSInOutBoxList> SmsOutboxList(int userId, int groupId, SMSSendMethod sendMethodType, string content, int smsOutboxId, string senderNumber, SMSStatus smsStatus, string receiverNumber, DateTime? startDate, DateTime? endDate, bool showDeleted, bool searchArchive, int pageIndex, int pageSize, out int totalRecordsCount)
        {
            content = (content ?? string.Empty).Trim().ToArabic();

            var userIdParam = new SqlParameter
            {
                ParameterName = "userId",
                Value = userId,
            };

            var groupIdParam = new SqlParameter
            {
                ParameterName = "groupId",
                Value = groupId,
            };

            var sendMethodTypeParam = new SqlParameter
            {
                ParameterName = "sendMethodType",
                Value = sendMethodType,
            };

            var contentParam = new SqlParameter
            {
                ParameterName = "content",
                Value = content,
            };

            var smsOutboxIdParam = new SqlParameter
            {
                ParameterName = "smsOutboxId",
                Value = smsOutboxId,
            };

            var senderNumberParam = new SqlParameter
            {
                ParameterName = "senderNumber",
                Value = senderNumber,
            };

            // The status enum is passed as it is, so SqlClient sends its underlying integer.
            // GetValue() is not used here.
            var smsStatusParam = new SqlParameter
            {
                ParameterName = "smsStatus",
                Value = smsStatus,
            };

            var receiverNumberParam = new SqlParameter
            {
                ParameterName = "receiverNumber",
                Value = receiverNumber,
            };

            var startDateParam = new SqlParameter
            {
                ParameterName = "startDate",
                SqlDbType = SqlDbType.DateTime,
                Value = startDate ?? (object)DBNull.Value,
            };

            var endDateParam = new SqlParameter
            {
                ParameterName = "endDate",
                SqlDbType = SqlDbType.DateTime,
                Value = endDate ?? (object)DBNull.Value,
            };

            var showDeletedParam = new SqlParameter
            {
                ParameterName = "showDeleted",
                Value = showDeleted,
            };

            var searchArchiveParam = new SqlParameter
            {
                ParameterName = "searchArchive",
                Value = searchArchive,
            };

            var pageIndexParam = new SqlParameter
            {
                ParameterName = "pageIndex",
                Value = pageIndex,
            };

            var pageSizeParam = new SqlParameter
            {
                ParameterName = "pageSize",
                Value = pageSize,
            };

            var totalRecordsCountParam = new SqlParameter
            {
                ParameterName = "totalRecordsCount",
                Value = 0,
                Direction = ParameterDirection.Output,
            };

            var result = context.Database.SqlQuery<SMSInOutBoxList>(
                "dbo.uspSMSOutBox_List_Advanced @userId, @groupId, @sendMethodType, @content, @smsOutboxId, @senderNumber, @smsStatus, @receiverNumber, @startDate, @endDate, @showDeleted, @searchArchive, @pageIndex, @pageSize, @totalRecordsCount out",
                userIdParam,
                groupIdParam,
                sendMethodTypeParam,
                contentParam,
                smsOutboxIdParam,
                senderNumberParam,
                smsStatusParam,
                receiverNumberParam,
                startDateParam,
                endDateParam,
                showDeletedParam,
                searchArchiveParam,
                pageIndexParam,
                pageSizeParam,
                totalRecordsCountParam).ToList();

            totalRecordsCount = (int)totalRecordsCountParam.Value;

            return result;
        }

        /// <summary>
        /// Parameterised update of the description. A null desc is stored as an empty string. It
        /// returns true when at least one row changed.
        /// </summary>
        public bool UpdateDescription(int id, string desc)
        {
            var query = "update SMSInOutBox set [Desc] = @desc where (ID = @id)";

            // ExecuteSqlCommand returns the number of rows the update touched, so a missing id
            // gives 0 and the method returns false.
            return context.Database.ExecuteSqlCommand(TransactionalBehavior.DoNotEnsureTransaction, query,
                new SqlParameter("desc", desc ?? string.Empty),
                new SqlParameter("id", id)) > 0;
        }

        /// <summary>
        /// Hands the target folder and SmsInboxList's filters, without paging, to the transfer
        /// procedure. The search text is normalised the same way.
        /// </summary>
        public void SmsInboxTransferToFolder(int userId, int targetGroupId, int groupId, bool showDeleted, string query)
        {
            query = (query ?? string.Empty).Trim().ToArabic();

            var userIdParam = new SqlParameter
            {
                ParameterName = "userId",
                Value = userId,
            };

            var targetGroupIdParam = new SqlParameter
            {
                ParameterName = "targetGroupId",
                Value = targetGroupId,
            };

            var groupIdParam = new SqlParameter
            {
                ParameterName = "groupId",
                Value = groupId,
            };

            var showDeletedParam = new SqlParameter
            {
                ParameterName = "showDeleted",
                Value = showDeleted,
            };

            var queryParam = new SqlParameter
            {
                ParameterName = "query",
                Value = query,
            };

            context.Database.ExecuteSqlCommand(TransactionalBehavior.DoNotEnsureTransaction,
                "dbo.uspSmsInBox_TransferToFolder @userId, @targetGroupId, @groupId, @showDeleted, @query",
                userIdParam, targetGroupIdParam, groupIdParam, showDeletedParam, queryParam);
        }

        /// <summary>
        /// Takes the same filters as List, without paging or displayCostInOutput, plus the target
        /// folder.
        /// </summary>
        public void SmsOutboxTransferToFolder(int userId, int targetGroupId, SMSDirectionType directionType, int groupId, SMSSendMethod sendMethodType, bool showDeleted, string query)
        {
            query = (query ?? string.Empty).Trim().ToArabic();

            var userIdParam = new SqlParameter
            {
                ParameterName = "userId",
                Value = userId,
            };

            var targetGroupIdParam = new SqlParameter
            {
                ParameterName = "targetGroupId",
                Value = targetGroupId,
            };

            var directionTypeParam = new SqlParameter
            {
                ParameterName = "directionType",
                Value = directionType
            };

            var groupIdParam = new SqlParameter
            {
                ParameterName = "groupId",
                Value = groupId,
            };

            var sendMethodTypeParam = new SqlParameter
            {
                ParameterName = "sendMethodType",
                Value = sendMethodType,
            };

            var showDeletedParam = new SqlParameter
            {
                ParameterName = "showDeleted",
                Value = showDeleted,
            };

            var queryParam = new SqlParameter
            {
                ParameterName = "query",
                Value = query,
            };

            context.Database.ExecuteSqlCommand(TransactionalBehavior.DoNotEnsureTransaction,
                "dbo.uspSmsOutBox_TransferToFolder @userId, @targetGroupId, @directionType, @groupId, @sendMethodType, @showDeleted, @query",
                userIdParam, targetGroupIdParam, directionTypeParam, groupIdParam, sendMethodTypeParam, showDeletedParam, queryParam);
        }

        /// <summary>
        /// Advanced transfer. Null sender or receiver numbers become DBNull here, while the inbox
        /// variant passes them unchanged.
        /// </summary>
        public void SmsOutboxTransferToFolder(int userId, int targetGroupId, int groupId, SMSSendMethod sendMethodType, string content, int smsOutboxId, string senderNumber, SMSStatus smsStatus, string receiverNumber, DateTime? startDate, DateTime? endDate, bool showDeleted, bool searchArchive)
        {
            content = (content ?? string.Empty).Trim().ToArabic();

            var userIdParam = new SqlParameter
            {
                ParameterName = "userId",
                Value = userId,
            };

            var targetGroupIdParam = new SqlParameter
            {
                ParameterName = "targetGroupId",
                Value = targetGroupId,
            };

            var groupIdParam = new SqlParameter
            {
                ParameterName = "groupId",
                Value = groupId,
            };

            var sendMethodTypeParam = new SqlParameter
            {
                ParameterName = "sendMethodType",
                Value = sendMethodType,
            };

            var contentParam = new SqlParameter
            {
                ParameterName = "content",
                Value = content,
            };

            var smsOutboxIdParam = new SqlParameter
            {
                ParameterName = "smsOutboxId",
                Value = smsOutboxId,
            };

            var senderNumberParam = new SqlParameter
            {
                ParameterName = "senderNumber",
                Value = senderNumber ?? (object)DBNull.Value,
            };

            var smsStatusParam = new SqlParameter
            {
                ParameterName = "smsStatus",
                Value = smsStatus,
            };

            var receiverNumberParam = new SqlParameter
            {
                ParameterName = "receiverNumber",
                Value = receiverNumber ?? (object)DBNull.Value,
            };

            var startDateParam = new SqlParameter
            {
                ParameterName = "startDate",
                SqlDbType = SqlDbType.DateTime,
                Value = startDate ?? (object)DBNull.Value,
            };

            var endDateParam = new SqlParameter
            {
                ParameterName = "endDate",
                SqlDbType = SqlDbType.DateTime,
                Value = endDate ?? (object)DBNull.Value,
            };

            var showDeletedParam = new SqlParameter
            {
                ParameterName = "showDeleted",
                Value = showDeleted,
            };

            var searchArchiveParam = new SqlParameter
            {
                ParameterName = "searchArchive",
                Value = searchArchive,
            };

            context.Database.ExecuteSqlCommand(TransactionalBehavior.DoNotEnsureTransaction,
                "dbo.uspSmsOutBox_TransferToFolder_Advanced @userId, @targetGroupId, @groupId, @sendMethodType, @content, @smsOutboxId, @senderNumber, @smsStatus, @receiverNumber, @startDate, @endDate, @showDeleted, @searchArchive",
                userIdParam, targetGroupIdParam, groupIdParam, sendMethodTypeParam, contentParam, smsOutboxIdParam, senderNumberParam, smsStatusParam, receiverNumberParam, startDateParam, endDateParam, showDeletedParam, searchArchiveParam);
        }

        /// <summary>
        /// Takes the same filters as SmsInboxAdvancedList, without paging or searchArchive. Null
        /// numbers leave Value null, so those parameters are left out of the call.
        /// </summary>
        public void SmsInboxTransferToFolder(int userId, int targetGroupId, int groupId, bool showDeleted, string content, string senderNumber, string receiverNumber, DateTime? startDate, DateTime? endDate)
        {
            content = (content ?? string.Empty).Trim().ToArabic();

            var userIdParam = new SqlParameter
            {
                ParameterName = "userId",
                Value = userId,
            };

            var targetGroupIdParam = new SqlParameter
            {
                ParameterName = "targetGroupId",
                Value = targetGroupId,
            };

            var groupIdParam = new SqlParameter
            {
                ParameterName = "groupId",
                Value = groupId,
            };

            var showDeletedParam = new SqlParameter
            {
                ParameterName = "showDeleted",
                Value = showDeleted,
            };

            var contentParam = new SqlParameter
            {
                ParameterName = "content",
                Value = content,
            };

            var senderNumberParam = new SqlParameter
            {
                ParameterName = "senderNumber",
                Value = senderNumber,
            };

            var receiverNumberParam = new SqlParameter
            {
                ParameterName = "receiverNumber",
                Value = receiverNumber,
            };

            var startDateParam = new SqlParameter
            {
                ParameterName = "startDate",
                SqlDbType = SqlDbType.DateTime,
                Value = startDate ?? (object)DBNull.Value,
            };

            var endDateParam = new SqlParameter
            {
                ParameterName = "endDate",
                SqlDbType = SqlDbType.DateTime,
                Value = endDate ?? (object)DBNull.Value,
            };

            context.Database.ExecuteSqlCommand(TransactionalBehavior.DoNotEnsureTransaction,
                "dbo.uspSmsInBox_TransferToFolder_Advanced @userId, @targetGroupId, @groupId, @showDeleted, @content, @senderNumber, @receiverNumber, @startDate, @endDate",
                userIdParam, targetGroupIdParam, groupIdParam, showDeletedParam, contentParam, senderNumberParam, receiverNumberParam, startDateParam, endDateParam);
        }

        /// <summary>
        /// Sends all the numbers in one call as a table-valued parameter of
        /// dbo.MobileNumberArrayTableType.
        /// </summary>
        public bool SmsOutBoxBlackListBulkInsert(int id, IEnumerable<string> numbers)
        {
            var numbersParam = new DataTable();
            numbersParam.Columns.Add("Number", typeof(string));

            // numbers is enumerated once. A null sequence throws NullReferenceException, and
            // duplicates go in as separate rows.
            foreach (var number in numbers)
            {
                numbersParam.Rows.Add(number);
            }

            var numberTableParam = new SqlParameter
            {
                ParameterName = "numbers",
                SqlDbType = SqlDbType.Structured,
                Value = numbersParam,
                TypeName = "dbo.MobileNumberArrayTableType",
            };

            var smsOutBoxIdParam = new SqlParameter
            {
                ParameterName = "smsOutBoxId",
                Value = id,
            };

            var resultParam = new SqlParameter
            {
                ParameterName = "result",
                Value = false,
                Direction = ParameterDirection.Output,
            };

            context.Database.ExecuteSqlCommand(TransactionalBehavior.DoNotEnsureTransaction,
                                          "dbo.uspSmsOutBoxBlackList_Insert @smsOutBoxId, @numbers, @result out",
                                          smsOutBoxIdParam,
                                          numberTableParam,
                                          resultParam);

            return (bool)resultParam.Value;
        }

        /// <summary>
        /// Paged blacklist numbers. A null query becomes an empty string, and no trim is applied.
        /// </summary>
        public IEnumerable<string> SmsOutBoxBlackList(int smsOutBoxId, string query, int pageIndex, int pageSize, out int totalRecordsCount)
        {
            var smsOutBoxIdParam = new SqlParameter
            {
                ParameterName = "smsOutBoxId",
                Value = smsOutBoxId,
            };

            var queryParam = new SqlParameter
            {
                ParameterName = "query",
                Value = query ?? string.Empty,
            };

            var pageIndexParam = new SqlParameter
            {
                ParameterName = "pageIndex",
                Value = pageIndex,
            };

            var pageSizeParam = new SqlParameter
            {
                ParameterName = "pageSize",
                Value = pageSize,
            };

            var totalRecordsCountParam = new SqlParameter
            {
                ParameterName = "totalRecordsCount",
                Value = 0,
                Direction = ParameterDirection.Output,
            };

            // SqlQuery<string> reads the first column of each row.
            var result = context.Database.SqlQuery<string>(
                                          "dbo.uspSmsOutBoxBlackList_List @smsOutBoxId, @query, @pageIndex, @pageSize, @totalRecordsCount out",
                                          smsOutBoxIdParam,
                                          queryParam,
                                          pageIndexParam,
                                          pageSizeParam,
                                          totalRecordsCountParam).ToList();

            totalRecordsCount = (int)totalRecordsCountParam.Value;

            return result;
        }

        /// <summary>
        /// Returns the whole blacklist as one string through an output parameter with Size
        /// int.MaxValue.
        /// </summary>
        public string SmsOutBoxBlackList(int smsOutBoxId)
        {
            var smsOutBoxIdParam = new SqlParameter
            {
                ParameterName = "smsOutBoxId",
                Value = smsOutBoxId,
            };

            var resultParam = new SqlParameter
            {
                ParameterName = "result",
                Value = string.Empty,
                Size = int.MaxValue,
                Direction = ParameterDirection.Output,
            };

            context.Database.ExecuteSqlCommand(TransactionalBehavior.DoNotEnsureTransaction,
                                        "dbo.uspSmsOutBoxBlackList_GetAll @smsOutBoxId, @result out",
                                        smsOutBoxIdParam,
                                        resultParam);

            // A NULL result makes the string cast throw InvalidCastException.
            return (string)resultParam.Value;
        }

        /// <summary>
        /// Calls the manual rollback procedure with the message id. Nothing is returned.
        /// </summary>
        public void RestoreDetailsFromArchive(int id)
        {
            var idParam = new SqlParameter
            {
                ParameterName = "smsInOutBoxId",
                Value = id,
            };

            context.Database.ExecuteSqlCommand(TransactionalBehavior.DoNotEnsureTransaction,
                                          "dbo.usp_Manual_RollbackSMSInOutBoxDetails @smsInOutBoxId", idParam);
        }

        /// <summary>
        /// Bit output for one outbox id, read as in UpdateStatus.
        /// </summary>
        public bool DetailsCostIsDoneRight(int id)
        {
            var smsOutboxIdParam = new SqlParameter
            {
                ParameterName = "smsOutboxId",
                Value = id,
            };

            var resultParam = new SqlParameter
            {
                ParameterName = "result",
                Value = false,
                Direction = ParameterDirection.Output,
            };

            context.Database.ExecuteSqlCommand(TransactionalBehavior.DoNotEnsureTransaction,
                                          "dbo.uspSmsOutbox_DetailsCostIsDoneRight @smsOutboxId, @result out",
                                          smsOutboxIdParam,
                                          resultParam);

            return (bool)resultParam.Value;
        }

        /// <summary>
        /// Int output computed by the procedure for the user.
        /// </summary>
        public int GetCountOfSimcardComfired(int userId)
        {
            var userIdParam = new SqlParameter
            {
                ParameterName = "userId",
                Value = userId,
            };

            var resultParam = new SqlParameter
            {
                ParameterName = "result",
                Value = 0,
                Direction = ParameterDirection.Output,
            };

            context.Database.ExecuteSqlCommand(TransactionalBehavior.DoNotEnsureTransaction,
                                          "dbo.uspSMSInOutBox_GetCountOfSimcardComfired @userId, @result out",
                                          userIdParam,
                                          resultParam);

            return (int)resultParam.Value;
        }

        /// <summary>
        /// Same pattern as GetCountOfSimcardComfired, with a different procedure.
        /// </summary>
        public int GetCountOfSimcardWaitForSend(int userId)
        {
            var userIdParam = new SqlParameter
            {
                ParameterName = "userId",
                Value = userId,
            };

            var resultParam = new SqlParameter
            {
                ParameterName = "result",
                Value = 0,
                Direction = ParameterDirection.Output,
            };

            context.Database.ExecuteSqlCommand(TransactionalBehavior.DoNotEnsureTransaction,
                                          "dbo.uspSMSInOutBox_GetCountOfSimcardWaitForSend @userId, @result out",
                                          userIdParam,
                                          resultParam);

            return (int)resultParam.Value;
        }

        /// <summary>
        /// Deferred. The conversation rows are fetched when the caller enumerates.
        /// </summary>
        public IEnumerable<SmsInOutBoxConversation> GetMobileConversation(int userId, string mobile)
        {
            var userIdParam = new SqlParameter
            {
                ParameterName = "userId",
                Value = userId,
            };

            var mobileParam = new SqlParameter
            {
                ParameterName = "mobile",
                Value = mobile,
            };

            return context.Database.SqlQuery<SmsInOutBoxConversation>(
                                          "dbo.uspSmsInOutBox_GetMobileConversation @userId, @mobile",
                                          userIdParam,
                                          mobileParam);
        }

        /// <summary>
        /// Splits an outbox message into batches. The message output carries up to 1000 characters
        /// of the procedure's explanation, and the bool result reports success.
        /// </summary>
        public bool SplitSms(int splittedSmsOutboxId, int batchCount, SplittedDurationType durationType, int duration, out string message)
        {
            message = string.Empty;

            var splittedSmsOutboxIdParam = new SqlParameter
            {
                ParameterName = "splittedSmsOutboxId",
                Value = splittedSmsOutboxId,
            };

            var batchCountParam = new SqlParameter
            {
                ParameterName = "batchCount",
                Value = batchCount,
            };

            // The enum is cast to int explicitly here, unlike the enums in the list methods, which
            // are passed as they are.
            var durationTypeParam = new SqlParameter
            {
                ParameterName = "durationType",
                Value = (int)durationType,
            };

            var durationParam = new SqlParameter
            {
                ParameterName = "duration",
                Value = duration,
            };

            var resultParam = new SqlParameter
            {
                ParameterName = "result",
                Value = false,
                Direction = ParameterDirection.Output,
            };

            // Size 1000 bounds the returned text. The empty-string seed makes SqlClient type it as
            // a string output.
            var messageParam = new SqlParameter
            {
                ParameterName = "message",
                Value = string.Empty,
                Size = 1000,
                Direction = ParameterDirection.Output,
            };

            context.Database.ExecuteSqlCommand(TransactionalBehavior.DoNotEnsureTransaction,
                                          "dbo.uspSmsOutbox_Split @splittedSmsOutboxId, @batchCount, @durationType, @duration, @result out, @message out",
                                          splittedSmsOutboxIdParam,
                                          batchCountParam,
                                          durationTypeParam,
                                          durationParam,
                                          resultParam,
                                          messageParam);

            // A NULL message makes this cast throw before the result flag is read.
            message = (string)messageParam.Value;

            return (bool)resultParam.Value;
        }

        /// <summary>
        /// Reads the flag once, with no retry. SetDecreaseCostIsDone calls a different procedure
        /// and retries.
        /// </summary>
        public bool DecreaseCostIsDone(int id)
        {
            var smsOutboxIdParam = new SqlParameter
            {
                ParameterName = "smsOutboxId",
                Value = id,
            };

            var resultParam = new SqlParameter
            {
                ParameterName = "result",
                Value = false,
                Direction = ParameterDirection.Output,
            };

            context.Database.ExecuteSqlCommand(TransactionalBehavior.DoNotEnsureTransaction,
                                          "dbo.uspSmsOutbox_DecreaseCostIsDone @smsOutboxId, @result out",
                                          smsOutboxIdParam,
                                          resultParam);

            return (bool)resultParam.Value;
        }

        /// <summary>
        /// Retry variant with an 800 ms wait. Because of the &lt;= check, up to 11 attempts are
        /// made in total across the instance.
        /// </summary>
        public bool SetDecreaseCostIsDone(int id)
        {
            // Incremented outside the try, so the first call is already attempt 1.
            _DecreaseCostRetry++;
            try
            {
                var smsOutboxIdParam = new SqlParameter
                {
                    ParameterName = "smsOutboxId",
                    Value = id,
                };

                var resultParam = new SqlParameter
                {
                    ParameterName = "result",
                    Value = false,
                    Direction = ParameterDirection.Output,
                };

                context.Database.ExecuteSqlCommand(TransactionalBehavior.DoNotEnsureTransaction,
                                              "dbo.uspSmsOutbox_SetDecreaseCostIsDone @smsOutboxId, @result out",
                                              smsOutboxIdParam,
                                              resultParam);

                return (bool)resultParam.Value;
            }
            catch (Exception)
            {
                // Trace: a failure that leaves the counter at 10 still passes 10 <= 10 and
                // retries. The next failure, at 11, returns false.
                if (_DecreaseCostRetry <= _DecreaseCostMaxRetry)
                {
                    // An 800 ms pause between attempts, which blocks the calling thread.
                    Thread.Sleep(800);
                    return SetDecreaseCostIsDone(id);
                }
                return false;
            }
        }

        /// <summary>
        /// Maps a web service outbox id to the panel's id. The value comes from the output
        /// parameter.
        /// </summary>
        public int GetIdByWebServiceOutboxId(int webServiceOutboxId)
        {
            var webServiceOutboxIdParam = new SqlParameter
            {
                ParameterName = "webServiceOutboxId",
                Value = webServiceOutboxId,
            };

            var smsOutboxIdParam = new SqlParameter
            {
                ParameterName = "smsOutboxId",
                Value = 0,
                Direction = ParameterDirection.Output,
            };

            context.Database.ExecuteSqlCommand(TransactionalBehavior.DoNotEnsureTransaction,
                                          "dbo.uspSmsOutbox_GetIdByWebServiceOutboxId @webServiceOutboxId, @smsOutboxId out",
                                          webServiceOutboxIdParam,
                                          smsOutboxIdParam);

            return (int)smsOutboxIdParam.Value;
        }

        /// <summary>
        /// Same paging and output pattern as the paged SmsOutBoxBlackList overload. A null query
        /// becomes an empty string.
        /// </summary>
        public IEnumerable<ScheduledGroupSendSentSmsList> ScheduledGroupSendSentSmsList(int smsOutBoxId, string query, int pageIndex, int pageSize, out int totalRecordsCount)
        {
            var smsOutBoxIdParam = new SqlParameter
            {
                ParameterName = "smsOutBoxId",
                Value = smsOutBoxId,
            };

            var queryParam = new SqlParameter
            {
                ParameterName = "query",
                Value = query ?? string.Empty,
            };

            var pageIndexParam = new SqlParameter
            {
                ParameterName = "pageIndex",
                Value = pageIndex,
            };

            var pageSizeParam = new SqlParameter
            {
                ParameterName = "pageSize",
                Value = pageSize,
            };

            var totalRecordsCountParam = new SqlParameter
            {
                ParameterName = "totalRecordsCount",
                Value = 0,
                Direction = ParameterDirection.Output,
            };

            var result = context.Database.SqlQuery<ScheduledGroupSendSentSmsList>(
                                          "dbo.uspSmsOutBox_ScheduledGroupSendSentSmsList @smsOutBoxId, @query, @pageIndex, @pageSize, @totalRecordsCount out",
                                          smsOutBoxIdParam,
                                          queryParam,
                                          pageIndexParam,
                                          pageSizeParam,
                                          totalRecordsCountParam).ToList();

            totalRecordsCount = (int)totalRecordsCountParam.Value;

            return result;
        }

        /// <summary>
        /// Same shape as BulkChangeStatus, but it passes a provider and an optional gateway device
        /// number along with the normalised ids.
        /// </summary>
        public bool BulkChangeSimCardSmsProvider(SimCardSmsProvider simCardSmsProvider, int? simCardSmsGatewayDeviceNumber, string ids, int changeStatusBy)
        {
            var simCardSmsProviderParam = new SqlParameter
            {
                ParameterName = "simCardSmsProvider",
                Value = simCardSmsProvider.GetValue(),
            };
            var changeStatusByParam = new SqlParameter
            {
                ParameterName = "changeStatusBy",
                Value = changeStatusBy,
                DbType = System.Data.DbType.Int32
            };
            // A null device number is sent as DBNull rather than being left out of the call.
            var simCardSmsGatewayDeviceNumberParam = new SqlParameter
            {
                ParameterName = "simCardSmsGatewayDeviceNumber",
                Value = simCardSmsGatewayDeviceNumber ?? (object)DBNull.Value,
            };

            var idsParam = new SqlParameter
            {
                ParameterName = "ids",
                Value = ids.FixInWhereClauseValues(),
            };

            var resultParam = new SqlParameter
            {
                ParameterName = "result",
                Value = false,
                Direction = ParameterDirection.Output,
            };

            context.Database.ExecuteSqlCommand(TransactionalBehavior.DoNotEnsureTransaction,
                "dbo.uspSMSInOutBox_BulkChangeSimCardSmsProvider @simCardSmsProvider, @simCardSmsGatewayDeviceNumber, @ids, @result out,@changeStatusBy",
                simCardSmsProviderParam,
                simCardSmsGatewayDeviceNumberParam,
                idsParam,
                resultParam, changeStatusByParam);

            return (bool)resultParam.Value;
        }

        public TariffPriceRefundCostType GetUserProductRpg5000RefundCostType(int userId)
        {
            var userIdParam = new SqlParameter
            {
                ParameterName = "userId",
                Value = userId,
            };

            var resultParam = new SqlParameter
            {
                ParameterName = "result",
                Value = 0,
                Direction = ParameterDirection.Output,
            };

            context.Database.ExecuteSqlCommand(TransactionalBehavior.DoNotEnsureTransaction,
                                          "dbo.uspProducts_GetRpg5000RefundCostTypeByUserId @userId, @result out",
                                          userIdParam,
                                          resultParam);

            // The int output is cast directly to the enum, so any unknown value passes through
            // unchecked.
            return (TariffPriceRefundCostType)resultParam.Value;
        }

        /// <summary>
        /// Deferred. SqlQuery&lt;int&gt; reads the first column of each row when the result is
        /// enumerated. ids goes unchanged.
        /// </summary>
        public IEnumerable<int> GetSimCardSendIds(string ids)
        {
            SqlParameter idsParam = new SqlParameter
            {
                ParameterName = "ids",
                Value = ids,
            };

            return context.Database.SqlQuery<int>(
                       "dbo.uspSMSInOutBox_GetSimCardSendIds @ids",
                                          idsParam);
        }

        public int SetMessageIsRead(int userId, int[] messageId)
        {
            var dataTable = new DataTable();
            dataTable.Columns.Add("Id", typeof(int));

            // One row per array element, duplicates included. A null array throws
            // NullReferenceException.
            foreach (var id in messageId)
            {
                dataTable.Rows.Add(id);
            }

            var smsInOutBoxIdParam = new SqlParameter
            {
                ParameterName = "smsInOutBoxIds",
                SqlDbType = SqlDbType.Structured,
                Value = dataTable,
                TypeName = "dbo.IntegerArrayTableType",
            };

            var userIdParam = new SqlParameter
            {
                ParameterName = "userId",
                Value = userId,
            };

            var resultParam = new SqlParameter
            {
                ParameterName = "result",
                Value = 0,
                Direction = ParameterDirection.Output,
            };
            // exec @result = stores the procedure's return value in the output parameter, so the
            // int returned is that return code, not a row count. With no TransactionalBehavior
            // argument, EF opens a transaction if none is active.
            context.Database.ExecuteSqlCommand(
                "exec @result = dbo.uspSMSInOutBox_SetMessageIsRead @smsInOutBoxIds,@userId ",
                 userIdParam,
                smsInOutBoxIdParam,
                resultParam);
            return (int)resultParam.Value;
        }

        /// <summary>
        /// Passes the id to the send-order procedure. Nothing is read back.
        /// </summary>
        public void ChangeSmsInOuBoxSendOrder(int smsInOutBoxId)
        {
            var smsInOutBoxIdParam = new SqlParameter
            {
                ParameterName = "smsInOutBoxId",
                Value = smsInOutBoxId,
            };

            context.Database.ExecuteSqlCommand(TransactionalBehavior.DoNotEnsureTransaction, "dbo.uspSMSInOutBox_ChangeSendOrder @smsInOutBoxId", smsInOutBoxIdParam);
        }

        /// <summary>
        /// The parameters are named in the call text, so they are bound by name.
        /// </summary>
        public void UpdateStatusForIntelligentCorrespondingSMS(int smsId, EntityType entityType, SMSStatus status)
        {
            var smsIdParam = new SqlParameter
            {
                ParameterName = "smsId",
                Value = smsId,
            };

            // The entity type enum is sent under the name entityId, and SqlClient sends its
            // underlying integer.
            var entityIdParam = new SqlParameter
            {
                ParameterName = "entityId",
                Value = entityType,
            };

            var statusParam = new SqlParameter
            {
                ParameterName = "status",
                Value = status,
            };

            context.Database.ExecuteSqlCommand(TransactionalBehavior.DoNotEnsureTransaction,
                       "uspSMSInOutBox_UpdateStatus_CorrespondingAndIntelligentSend @smsId = @smsId, @entityId = @entityId, @status = @status", smsIdParam, entityIdParam, statusParam);
        }

        /// <summary>
        /// Returns null when no row has this id.
        /// </summary>
        public string GetContentOfSmsInOutBox(int smsInOutBoxId)
        {
            return context.SMSInOutBoxes.Where(s => s.ID == smsInOutBoxId).Select(s => s.Content).FirstOrDefault();
        }

        /// <summary>
        /// Uses the same delivery-user guard as GetEligableOTPDeliveryReport, then materialises
        /// untracked rows from the delivery-base list procedure.
        /// </summary>
        public IEnumerable<SMSInOutBox> GetDeliveryBaseNeedDeliveryReport(int userId, string smsRouteName)
        {
            if (userId != (int)UsersId.DeliveryUserId && userId != (int)UsersId.DeliveryUserId2)
            {
                throw new ArgumentException("صاحب گزارش دلیوری مشخص نشده است");
            }
            else
            {
                if (string.IsNullOrEmpty(smsRouteName))
                {
                    throw new ArgumentNullException("smsRouteName");
                }
            }

            return context.Database.SqlQuery<SMSInOutBox>(
                  "dbo.uspSMSInOutBox_GetDeliveryBaseList @userId, @smsRouteName",
                  new SqlParameter("userId", userId),
                  new SqlParameter("smsRouteName", smsRouteName)).ToList();
        }

        public IEnumerable<SMSInOutBoxDetailDeliveryModel> GetSls48HourDeliveryList(int userId, string smsRoute)
        {
            try
            {
                var userIdParam = new SqlParameter
                {
                    ParameterName = "userId",
                    Value = userId,
                };

                // The C# argument smsRoute is sent under the name @routeName.
                var smsRouteParam = new SqlParameter
                {
                    ParameterName = "routeName",
                    Value = smsRoute
                };

                // ToList runs inside the try, so a failure while reading the rows also reaches the
                // catch, which rethrows it unchanged.
                return context.Database.SqlQuery<SMSInOutBoxDetailDeliveryModel>(
                    "uspSMSInOutBoxDetails_GetSls48HourDeliveryList @userId, @routeName ",
                    userIdParam, smsRouteParam).ToList();
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Same result shape as the method above, limited by batchCount instead of a route name.
        /// </summary>
        public IEnumerable<SMSInOutBoxDetailDeliveryModel> GetSMSInOutBoxDetailsForCandoo48HourDelivery(int userId, int batchCount)
        {
            try
            {
                var userIdParam = new SqlParameter
                {
                    ParameterName = "userId",
                    Value = userId,
                };

                var batchCountParam = new SqlParameter
                {
                    ParameterName = "batchCount",
                    Value = batchCount
                };

                return context.Database.SqlQuery<SMSInOutBoxDetailDeliveryModel>(
                    "uspSMSInOutBoxDetails_GetCandoo48HourDeliveryList @userId, @batchCount ",
                        userIdParam, batchCountParam).ToList();
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Same result shape again, filtered by route name.
        /// </summary>
        public IEnumerable<SMSInOutBoxDetailDeliveryModel> GetSMSInOutBoxDetailsListForManuallyDelivery(int userId, string smsRouteName)
        {
            try
            {
                var userIdParam = new SqlParameter
                {
                    ParameterName = "userId",
                    Value = userId,
                };

                var smsRouteNameParam = new SqlParameter
                {
                    ParameterName = "smsRouteName",
                    Value = smsRouteName
                };

                return context.Database.SqlQuery<SMSInOutBoxDetailDeliveryModel>(
                    "uspSMSInOutBoxDetails_GetManuallyDeliveryList @userId, @smsRouteName ",
                        userIdParam, smsRouteNameParam).ToList();
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Bit output for one message id, read as in UpdateStatus.
        /// </summary>
        public bool IsReadyToGetDeliveryReport(int id)
        {
            var idParam = new SqlParameter
            {
                ParameterName = "smsInOutBoxId",
                Value = id,
            };

            var resultParam = new SqlParameter
            {
                ParameterName = "result",
                Value = false,
                Direction = ParameterDirection.Output,
            };

            context.Database.ExecuteSqlCommand(TransactionalBehavior.DoNotEnsureTransaction,
                "dbo.uspSMSInOutBox_ReadyToGetDeliveryReport @smsInOutBoxId, @result out",
                idParam,
                resultParam);

            return (bool)resultParam.Value;
        }

        /// <summary>
        /// Keeps only the comma-separated tokens that are all digits before building the IN list.
        /// For example, "1, 2,x,,3" becomes "1,2,3". The provider value 7 is written as a literal.
        /// </summary>
        public void BulkChangeSimCardSMSProviderFor2000CandooLines(SimCardSmsProvider simCardSmsProvider, string ids)
        {
            // char.IsDigit accepts any Unicode decimal digit, not only 0 to 9, so such tokens also
            // pass this filter.
            var safeIds = string.Join(",", (ids ?? string.Empty).Split(',').Select(x => x.Trim()).Where(x => x.Length > 0 && x.All(char.IsDigit)));

            string query = " Update SMSInOutBox set SimCardSmsProvider = 7 Where ID in (" + safeIds + ")";

            // This call uses EF's default transactional behaviour, unlike most methods here.
            context.Database.ExecuteSqlCommand(query);
        }

        /// <summary>
        /// Materialises the export rows with ToList before returning.
        /// </summary>
        public IEnumerable<SMSIOutBoxDetailsExportToExcelModel> GetAllSMSInOutBoxRecords(int userId, DateTime startDate, DateTime endDate)
        {
            var userIdParam = new SqlParameter
            {
                ParameterName = "userId",
                Value = userId,
            };

            // The parameters are typed Date, so any time part of the dates is dropped before the
            // procedure sees them.
            var startDateParam = new SqlParameter
            {
                ParameterName = "startDateTime",
                SqlDbType = SqlDbType.Date,
                Value = startDate,
            };

            var endDateParam = new SqlParameter
            {
                ParameterName = "endDateTime",
                SqlDbType = SqlDbType.Date,
                Value = endDate,
            };

            return context.Database.SqlQuery<SMSIOutBoxDetailsExportToExcelModel>(
                "dbo.uspSMSInOutBox_ReportDetails_OperatorSend @userId, @startDateTime, @endDateTime ",
                userIdParam,
                startDateParam,
                endDateParam).ToList();

        }

        /// <summary>
        /// Reads from the archive view with nolock, so uncommitted rows can appear in the result.
        /// </summary>
        public object GetArchivedById(int smsInOutBoxId)
        {
            try
            {
                // Example: id 42 gives select * from vwFactSMSInOutBox s with (nolock) where s.ID
                // = 42.
                var query = string.Format("select * from vwFactSMSInOutBox s with (nolock) where s.ID = {0}", smsInOutBoxId);

                // ToList loads every matching row before FirstOrDefault picks one. With no row,
                // the result is null.
                return context.Database.SqlQuery<object>(query).ToList().FirstOrDefault();
            }
            catch (Exception)
            {
                throw;
            }
        }

        public RefundCostSMSInoutBoxModel GetSMSInOutBoxReadyForRefundCost(int userId, int routeId)
        {
            try
            {
                var userIdParam = new SqlParameter
                {
                    ParameterName = "userId",
                    Value = userId,
                };

                var userSmsRoutesParam = new SqlParameter
                {
                    ParameterName = "smsRoute",
                    Value = routeId
                };

                // FirstOrDefault reads only the first row and returns null when the procedure
                // yields none.
                return context.Database.SqlQuery<RefundCostSMSInoutBoxModel>(
                    "dbo.uspSMSInOutBox_GetRefundCostListByRoute_ForDirectionAPIDelivery @userId, @smsRoute ",
                    userIdParam, userSmsRoutesParam).FirstOrDefault();
            }
            catch (Exception ex)
            {
                // The ?. keeps the log call from failing when there is no inner exception. The
                // exception is then rethrown.
                QuickLog.Log("GetSMSInOutBoxReadyForRefundCost_Error", "exp-" + ex.Message + " and inner : " + ex.InnerException?.Message, "");
                throw;
            }
        }

        /// <summary>
        /// Returns the distinct creator ids of the given messages. Contains is translated into an
        /// SQL IN list.
        /// </summary>
        public IEnumerable<int> GetSMSInOutBoxCreatorId(List<int> smsInOutBoxIds)
        {
            // An empty list makes Contains match nothing, so the result is an empty list.
            return context.SMSInOutBoxes
                .Where(s => smsInOutBoxIds.Contains(s.ID))
                .GroupBy(s => s.Users_ID_Creator)
                .Select(s => s.Key)
                .ToList();
        }

        public int GetPostalcodeIdFromFactSMSInOutBox(int id)
        {
            // The name carries the @ prefix here. SqlClient accepts parameter names with or
            // without it.
            var param = new SqlParameter
            {
                ParameterName = "@id",
                Value = id
            };

            var query = @"select s.PostalCodeBankContacts_ID from FactSMSInOutBox s with(nolock) where s.ID = @id";

            // A missing row or a NULL column both give 0.
            return context.Database.SqlQuery<int?>(query, param).FirstOrDefault() ?? 0;
        }

        /// <summary>
        /// Materialises the report for the date range with ToList inside the try. Any error is
        /// rethrown unchanged.
        /// </summary>
        public IEnumerable<CandooSendReport> CandooSendReport(DateTime startDateTime, DateTime endDateTime)
        {
            try
            {
                var startDateTimeParam = new SqlParameter
                {
                    ParameterName = "startDateTime",
                    Value = startDateTime,
                };

                var endDateTimeParam = new SqlParameter
                {
                    ParameterName = "endDateTime",
                    Value = endDateTime,
                };

                return context.Database.SqlQuery<CandooSendReport>(
                    "dbo.uspCandooSendReport_GetSendSmsCount @startDateTime, @endDateTime ",
                    startDateTimeParam,
                    endDateTimeParam).ToList();
            }
            catch (Exception)
            {
                throw;
            }
        }

        public IEnumerable<SmsInOutBoxBulkManagementList> GetSendingSMSInOutBoxListMonitoring(int pageIndex, int pageSize, out int totalRecordsCount)
        {
            var pageIndexParam = new SqlParameter
            {
                ParameterName = "@pageIndex",
                Value = pageIndex
            };
            var pageSizeParam = new SqlParameter
            {
                ParameterName = "@pageSize",
                Value = pageSize
            };

            // The output name used here is @totalRecordCount, singular, unlike the other list
            // methods.
            var totalRecordsCountParam = new SqlParameter
            {
                ParameterName = "@totalRecordCount",
                Value = 0,
                Direction = ParameterDirection.Output,
            };

            // The page size comes before the page index in this call text. Binding is by name, so
            // only the names have to match.
            var result = context.Database.SqlQuery<SmsInOutBoxBulkManagementList>(
                "dbo.uspSMSInOutBox_GetSendigListThatWasSpendMoreThanOneHourFromActionDateTime @pageSize, @pageIndex, @totalRecordCount out",
                pageSizeParam, pageIndexParam, totalRecordsCountParam).ToList();

            // Read after ToList, from the output named @totalRecordCount.
            totalRecordsCount = (int)totalRecordsCountParam.Value;

            return result;
        }

        public List<SMSInOutBoxDetailDeliveryModel> GetArianTellListNeed48HourDelivery(int userId, int batchCount, bool isRefundCostList)
        {
            var userIdParam = new SqlParameter
            {
                ParameterName = "@userId",
                Value = userId
            };
            var batchCountParam = new SqlParameter
            {
                ParameterName = "@batchCount",
                Value = batchCount
            };
            var isRefundListParam = new SqlParameter
            {
                ParameterName = "@isRefundList",
                Value = isRefundCostList
            };

            return context.Database.SqlQuery<SMSInOutBoxDetailDeliveryModel>(
                "dbo.uspSMSInOutBoxDetails_GetArianTell48HourDeliveryList @userId, @batchCount, @isRefundList ",
                                     userIdParam, batchCountParam, isRefundListParam).ToList();
        }

        /// <summary>
        /// Same parameters and mapping as the method above, calling its own procedure.
        /// </summary>
        public List<SMSInOutBoxDetailDeliveryModel> GetArmaghanListNeed48HourDelivery(int userId, int batchCount, bool isRefundCostList)
        {
            var userIdParam = new SqlParameter
            {
                ParameterName = "@userId",
                Value = userId
            };
            var batchCountParam = new SqlParameter
            {
                ParameterName = "@batchCount",
                Value = batchCount
            };
            var isRefundListParam = new SqlParameter
            {
                ParameterName = "@isRefundList",
                Value = isRefundCostList
            };

            return context.Database.SqlQuery<SMSInOutBoxDetailDeliveryModel>(
                "dbo.uspSMSInOutBoxDetails_GetArmaghan48HourDeliveryList @userId, @batchCount, @isRefundList ",
                                     userIdParam, batchCountParam, isRefundListParam).ToList();
        }

        /// <summary>
        /// Same parameters and mapping again, calling its own procedure.
        /// </summary>
        public List<SMSInOutBoxDetailDeliveryModel> GetPmeliListNeed48HourDelivery(int userId, int batchCount, bool isRefundCostList)
        {
            var userIdParam = new SqlParameter
            {
                ParameterName = "@userId",
                Value = userId
            };
            var batchCountParam = new SqlParameter
            {
                ParameterName = "@batchCount",
                Value = batchCount
            };
            var isRefundListParam = new SqlParameter
            {
                ParameterName = "@isRefundList",
                Value = isRefundCostList
            };

            return context.Database.SqlQuery<SMSInOutBoxDetailDeliveryModel>(
                "dbo.uspSMSInOutBoxDetails_GetPmeli48HourDeliveryList @userId, @batchCount, @isRefundList ",
                                     userIdParam, batchCountParam, isRefundListParam).ToList();
        }

        /// <summary>
        /// Reads the first setting value stored under the sender key of the provider.
        /// </summary>
        public string GetSimCardServiceSenders(SimCardSmsProvider smsProvider)
        {
            string settingKey = string.Empty;
            // Only two providers get a key. For any other provider, settingKey keeps its initial
            // value and the lookup still runs.
            switch (smsProvider)
            {
                case SimCardSmsProvider.PMeli:
                    {
                        settingKey = "PMeliSenderNumber";
                        break;
                    }
                case SimCardSmsProvider.HodHod:
                    {
                        settingKey = "HodHodSenderNumber";
                        break;
                    }
            }

            // Returns null when no setting has the key. The inner FirstOrDefault has no order by,
            // so when a key has several values, which one is read is not fixed.
            return context.Settings.Where(s => s.Key == settingKey).Select(s => s.SettingValues.FirstOrDefault().Value).FirstOrDefault();
        }

        public string GetPMeliWhiteListSender()
        {
            string settingKey = string.Empty;
            settingKey = "PMeliWhiteSender";

            // The same lookup as GetSimCardServiceSenders, with a fixed key.
            return context.Settings.Where(s => s.Key == settingKey).Select(s => s.SettingValues.FirstOrDefault().Value).FirstOrDefault();
        }

        /// <summary>
        /// مسیج های ورودی وویس ایشتراکی زرین کال
        /// </summary>
        public void SmsInBoxInsert_InteractionVoiceInfo(string digit, string fromNumber, string voiceRefId)
        {
            // digit is sent as @text and cut to 15 characters by Size. fromNumber is cut to 15 as
            // well, and voiceRefId to 100.
            var digitParam = new SqlParameter
            {
                ParameterName = "text",
                Value = digit,
                Size = 15
            };

            var fromNumberParam = new SqlParameter
            {
                ParameterName = "fromNumber",
                Value = fromNumber,
                Size = 15
            };

            var voiceRefIdParam = new SqlParameter
            {
                ParameterName = "voiceRefId",
                Value = voiceRefId,
                Size = 100
            };

            // The call text orders the parameters differently from the method's arguments. Binding
            // by name keeps each value in its place.
            context.Database.ExecuteSqlCommand(TransactionalBehavior.DoNotEnsureTransaction,
                "uspUserLines_ManageZarinCallReceive @fromNumber, @voiceRefId, @text",
                fromNumberParam,
                voiceRefIdParam,
                digitParam);
        }

        /// <summary>
        /// The procedure's first result column is returned. With no rows the result is 0.
        /// </summary>
        public int ChangeSendingSmsStatusToError(int smsInOutBoxId)
        {
            var smsInboxIdParam = new SqlParameter
            {
                ParameterName = "smsInOutBoxId",
                Value = smsInOutBoxId,
            };

            // SqlQuery<int> maps the first column of the first row, and FirstOrDefault runs the
            // procedure immediately.
            return context.Database.SqlQuery<int>(
                "dbo.uspSMSInOutBox_ChangeSendingSmsStatus @smsInOutBoxId ", smsInboxIdParam).FirstOrDefault();
        }

        public bool ManageResendSms(int smsInOutBoxId)
        {
            var smsInboxIdParam = new SqlParameter
            {
                ParameterName = "smsinoutboxId",
                Value = smsInOutBoxId,
            };

            // FirstOrDefault gives false when no row comes back, so false can mean either no row
            // or a false value.
            return context.Database.SqlQuery<bool>(
                "dbo.uspSMSInOutBox_ResendSms @smsinoutboxId ", smsInboxIdParam).FirstOrDefault();
        }

        /// <summary>
        /// Any failure is logged and reported as "content does not exist".
        /// </summary>
        public bool SmsInBoxExistContent(string content)
        {
            try
            {
                var contentParam = new SqlParameter
                {
                    ParameterName = "content",
                    Value = content
                };
                var resultParam = new SqlParameter
                {
                    ParameterName = "isExist",
                    Value = false,
                    Direction = ParameterDirection.Output
                };

                // There is no TransactionalBehavior argument, so EF's default transaction handling
                // applies.
                context.Database.ExecuteSqlCommand(
                    "dbo.uspSmsInBox_CheckContentIsExist @content, @isExist out ",
                    contentParam,
                    resultParam);

                return (bool)resultParam.Value;
            }
            catch (Exception e)
            {
                QuickLog.Log("SmsInBoxExistContent EX", "error message is " + e.Message + ", Inner is " + e.InnerException?.Message, "");
                return false;
            }
        }
    }
}
