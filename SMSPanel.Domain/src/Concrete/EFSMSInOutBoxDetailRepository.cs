/*
 * Reads and writes the per-number detail rows of SMS in/out boxes. Most of the work runs as raw
 * SQL and stored procedures on the inherited EF context, with a few LINQ queries and two Dapper
 * calls that open their own connections from the SmsPanelContext connection string. Batched send
 * results go first through BulkInsertIntoDetialsInfo; only when it returns false do BulkUpdate,
 * BulkUpdate_RefId and UpdateBatchRefIds update SMSInOutBoxDetails directly. Several methods retry
 * by calling themselves after a pause and count attempts in instance fields, so every call on one
 * repository instance shares those counters. Procedure arguments in the command texts are
 * positional, so their order must follow the procedure's parameter list, not the order of the
 * SqlParameter objects passed.
 */
using SMSPanel.Common.Enums;
using SMSPanel.Common;
using SMSPanel.Common.Extensions;
using SMSPanel.Domain.Abstract;
using SMSPanel.Domain.Enums;
using SMSPanel.Domain.Models;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Collections;
using System.Linq;
using System.Web;
using System.Configuration;
using System.Threading;
using System.Text;
using System.Net;
using Dapper;
using Slack.Services;
namespace SMSPanel.Domain.Concrete
{
    /// <summary>
    /// Uses the context and dbSet it inherits from EFRepository&lt;SMSInOutBoxDetail&gt;. Every
    /// EF-based method here shares that one context, so a setting one method changes on it, such as
    /// CommandTimeout, stays in force for the methods called after it.
    /// </summary>
    public class EFSMSInOutBoxDetailRepository : EFRepository<SMSInOutBoxDetail>, ISMSInOutBoxDetailRepository
    {
        /// <summary>
        /// Static, so one limit of 10 serves every instance. It caps the attempts of
        /// InsertSMSInOutBoxDetailsSuccessfullyPosted, the download loops of the file methods and
        /// the retries of the four-argument BulkInsertNumbersFromFile.
        /// </summary>
        private static int _MaxCountRetry = 10;
        /// <summary>
        /// Read once, when the type is first used. Only the Dapper methods use it, so their
        /// connections are separate from the EF context's connection and from any transaction on
        /// it. If the SmsPanelContext entry is missing, the lookup yields null and the type fails
        /// to initialize.
        /// </summary>
        private static readonly string ConnectionString = ConfigurationManager.ConnectionStrings["SmsPanelContext"].ConnectionString;

        public EFSMSInOutBoxDetailRepository(ISmsPanelContext smsPanelContext)
            : base(smsPanelContext)
        {
        }


        /// <summary>
        /// Only the four-argument BulkInsertNumbersFromFile uses this field. The other
        /// BulkInsertNumbersFromFile overload and CopyNumbersFileFromPanelServerToDBServer declare
        /// a local with the same name, which hides the field inside those methods.
        /// </summary>
        int _RetryCount = 0;
        /// <summary>
        /// Runs uspWebServiceOutbox_GetWaitForSendList_New with the given numbers through Dapper
        /// and returns the strings it selects. Any exception is logged through ToLogString and
        /// turned into an empty list, so a caller gets the same result for a failure as for no
        /// matching numbers.
        /// </summary>
        public IList<string> NumberExistAndHasNotDeliveredMessageEver(string[] numbers)
        {
            try
            {
                using (var cnn = new SqlConnection(ConnectionString))
                {
                    var p = new DynamicParameters();
                    p.Add("numbers", numbers);
                    // ToList runs the query while the connection is still inside the using block.
                    // Dapper opens the closed connection itself for the call and closes it again.
                    return cnn.Query<string>("dbo.uspWebServiceOutbox_GetWaitForSendList_New @numbers", p).ToList();
                }
            }
            catch (Exception exp)
            {
                exp.ToLogString(Environment.StackTrace);
                return new List<string>();
            }
        }

        /// <summary>
        /// Counts the attempts of one call and its retries; a successful write resets it, so every
        /// call gets up to ten tries.
        /// </summary>
        int _successfullyPostedCounter = 0;
        /// <summary>
        /// Sends the given detail ids as one table-valued parameter to
        /// usp_InsertSMSInOutBoxDetailsSuccessfullyPosted over a fresh Dapper connection. A failure
        /// is logged and retried by calling this method again with the same array. No exception
        /// reaches the caller, so the call returns normally even when every attempt failed.
        /// </summary>
        public void InsertSMSInOutBoxDetailsSuccessfullyPosted(long[] smsInOutBoxDetailsIds)
        {
            try
            {
                _successfullyPostedCounter++;
                // One long column named Id, the row shape of dbo.BigIntArrayTableType. An empty id
                // array sends an empty table, and the procedure still runs.
                DataTable tvp = new DataTable();
                tvp.Columns.Add("Id", typeof(long));
                foreach (var id in smsInOutBoxDetailsIds)
                {
                    tvp.Rows.Add(new object[] { id });
                }

                using (var cnn = new SqlConnection(ConnectionString))
                {
                    // AsTableValuedParameter makes Dapper send the DataTable as the named
                    // user-defined table type. CommandType.StoredProcedure lets the procedure name
                    // stand alone in the command text.
                    cnn.Execute("dbo.usp_InsertSMSInOutBoxDetailsSuccessfullyPosted",
                        param: new
                        {
                            smsInOutBoxDetailsIds = tvp.AsTableValuedParameter("dbo.BigIntArrayTableType")
                        },
                        commandType: CommandType.StoredProcedure);
                }
                _successfullyPostedCounter = 0;
            }
            catch (Exception exp)
            {
                // Each failed attempt writes one log entry. The retry follows at once with no
                // pause, and the counter raised at the top of the try caps the chain.
                QuickLog.Log("InsertSMSInOutBoxDetailsSuccessfullyPosted Error", "ErorMessage = " + exp.Message + ", InnrMsg = " + exp?.InnerException?.Message, "");
                if (_successfullyPostedCounter < _MaxCountRetry)
                {
                    InsertSMSInOutBoxDetailsSuccessfullyPosted(smsInOutBoxDetailsIds);
                }
            }

        }

        /// <summary>
        /// Returns an untracked query that has not run yet; it runs when the caller enumerates it,
        /// and each enumeration goes to the database again. Because the rows are untracked, edits
        /// to them are not saved by SaveChanges.
        /// </summary>
        public IEnumerable<SMSInOutBoxDetail> List(int smsInOutBoxId)
        {
            return context.SMSInOutBoxDetails.AsNoTracking().Where(x => x.SMSInOutBox_ID == smsInOutBoxId);
        }

        /// <summary>
        /// Filters one inbox's details by a substring of Number, using the trimmed query, and
        /// materializes the result. An empty query matches every detail of the inbox through the
        /// IsNullOrEmpty branch.
        /// </summary>
        public IEnumerable<SMSInOutBoxDetail> List(long smsInOutBoxId, string query)
        {
            return context.SMSInOutBoxDetails.AsNoTracking()
                .Where(p => p.SMSInOutBox_ID == smsInOutBoxId && (p.Number.Contains(query.Trim()) || string.IsNullOrEmpty(query)))
                .ToList();
        }

        /// <summary>
        /// Reads every row of the vwFactSMSInOutBoxDetails view for the inbox and maps its columns
        /// to SMSInOutBoxDetail properties by name. NOLOCK lets the read see uncommitted changes
        /// instead of waiting on locks.
        /// </summary>
        public IEnumerable<SMSInOutBoxDetail> List(long smsInOutBoxId, string query, bool isArchived)
        {
            var sql = $"select * from vwFactSMSInOutBoxDetails d with (nolock) where d.SMSInOutBox_ID = {smsInOutBoxId} ";

            return context.Database.SqlQuery<SMSInOutBoxDetail>(sql).ToList();
        }

        /// <summary>
        /// Returns an untracked, deferred query, so the page is read only when the caller
        /// enumerates it.
        /// </summary>
        public IEnumerable<SMSInOutBoxDetail> List(int smsInOutBoxId, int pageIndex, int pageSize)
        {
            // Pages count from 1. For example, pageIndex 3 with pageSize 50 skips 100 rows and
            // takes rows 101 to 150 in ID order. The OrderBy is needed because Entity Framework
            // translates Skip only on ordered input.
            int skip = (pageIndex - 1) * pageSize;
            return context.SMSInOutBoxDetails.AsNoTracking()
                          .Where(x => x.SMSInOutBox_ID == smsInOutBoxId)
                          .OrderBy(x => x.ID)
                          .Skip(skip)
                          .Take(pageSize);
        }

        /// <summary>
        /// Looks up the detail id for each given number within one inbox; Contains on the array
        /// becomes a SQL IN list. A number with no detail row is absent from the result, and a
        /// number found in several rows yields one entry per row, so callers cannot count on one
        /// result per input.
        /// </summary>
        public IList<SmsOutboxDetailIdAndMobileModel> GetSMSInOutBoxDetailIdByNumbers(long smsInOutBoxId, string[] mobileNumbers)
        {
            return context.SMSInOutBoxDetails
                .Where(d => mobileNumbers.Contains(d.Number) && d.SMSInOutBox_ID == smsInOutBoxId)
                .Select(d => new SmsOutboxDetailIdAndMobileModel { Mobile = d.Number, SmsOutboxDetailId = d.ID })
                .ToList();
        }
        /// <summary>
        /// Returns the procedure's rows as a deferred query: nothing runs until the caller
        /// enumerates it, and enumerating twice runs the procedure twice.
        /// </summary>
        public IEnumerable<SMSInOutBoxDetail> GetNotSentList(int smsInOutBoxId, int count)
        {
            var smsInOutBoxIdPram = new SqlParameter
            {
                ParameterName = "smsInOutBoxId",
                Value = smsInOutBoxId
            };

            var countPram = new SqlParameter
            {
                ParameterName = "count",
                Value = count
            };


            return context.Database.SqlQuery<SMSInOutBoxDetail>("dbo.uspSMSInOutBoxDetails_GetNotSentList @smsInOutBoxId, @count", smsInOutBoxIdPram, countPram);
        }
        public IEnumerable<SMSInOutBoxDetail> GetNotSentList(int[] smsInOutBoxId, int count)
        {
            var smsInOutBoxIdPram = new SqlParameter
            {
                ParameterName = "smsInOutBoxIds",
                Value = string.Join(",", smsInOutBoxId)
            };

            var countPram = new SqlParameter
            {
                ParameterName = "count",
                Value = count
            };


            return context.Database.SqlQuery<SMSInOutBoxDetail>("dbo.uspSMSInOutBoxDetails_GetNotSentList_ForBulkIDs @smsInOutBoxIds, @count", smsInOutBoxIdPram, countPram);
        }
        /// <summary>
        /// Instance counters that a successful update resets, so every call retries up to 15
        /// times.
        /// </summary>
        int updateRefIdRetryCount = 0;
        int maxUpdateRefIdRetryCount = 15;
        /// <summary>
        /// Sets RefId, SendStatus and SendTime (from the server clock, via getdate) on one detail
        /// row. The id and the status value are written into the SQL text, while refId goes in as a
        /// parameter. A null refId is replaced because ADO.NET does not send a parameter whose
        /// Value is null.
        /// </summary>
        public void Update(long id, string refId, SMSSendStatus status)
        {
            updateRefIdRetryCount++;
            try
            {


                var query = "update SMSInOutBoxDetails " +
                $"set RefId = @refId, SendStatus = {status.GetValue()}, SendTime = getdate() " +
                $"where (ID = {id})";

                var refIdPram = new SqlParameter { ParameterName = "refId", Value = refId ?? string.Empty };

                context.Database.ExecuteSqlCommand(query, refIdPram);
                updateRefIdRetryCount = 0;
            }
            catch (Exception ex)
            {
                // The first attempt raises the counter to 1 and the test uses <=, so attempts run
                // with counts 1 through 16. A failure at counts 1 to 15 waits one second and
                // recurses; the failure at 16 stops.
                if (updateRefIdRetryCount <= maxUpdateRefIdRetryCount)
                {
                    Thread.Sleep(1000);
                    Update(id, refId, status);
                }
                // This line runs after the nested retry returns, so every failed attempt leaves
                // one log entry, even when a later attempt succeeded.
                QuickLog.Log("Update Result Error", $"detailsID : {id} *** status : {status.GetValue()} *** Error: {ex.Message} , InrErr : {ex.InnerException?.Message}", "");
            }
        }
        int _BulkUpdateRetryCount = 0;
        int _BulkUpdateMaxRetry = 15;
        /// <summary>
        /// Records one ref id and one status for many details. The details-info write is tried
        /// first; only when it returns false is SMSInOutBoxDetails updated directly, with the ids
        /// joined into an IN list, so {7, 8} gives ID in (7,8).
        /// </summary>
        public void BulkUpdate(string refId, IEnumerable<long> smsInOutBoxDetailIds, SMSSendStatus status)
        {
            // Counted before the details-info attempt; a success on either path resets it, so
            // every call has the budget of 15.
            _BulkUpdateRetryCount++;

            // Every row gets the same refId and status, one row per id.
            DataTable tvp = PrepareRefIdsToBulkInsertDetialsInfoTable(refId, smsInOutBoxDetailIds, status);
            // BulkInsertIntoDetialsInfo runs its own retries, one second apart, before it returns
            // false, so a failing database can hold this call for many seconds before the fallback
            // update starts.
            if (BulkInsertIntoDetialsInfo(tvp))
            {
                _BulkUpdateRetryCount = 0;
                return;
            }

            try
            {
                var detailsIds = string.Join(",", smsInOutBoxDetailIds);
                var query = "update SMSInOutBoxDetails " +
                $"set RefId = @refId, SendStatus = {status.GetValue()}, SendTime = getdate() " +
                $"where (ID in ({detailsIds}))";

                var refIdPram = new SqlParameter { ParameterName = "refId", Value = refId ?? string.Empty };

                context.Database.ExecuteSqlCommand(query, refIdPram);
                _BulkUpdateRetryCount = 0;
            }
            catch (Exception ex)
            {
                // A retry restarts the whole method, details-info attempt included, so that write
                // and its own retries run again before each fallback update. Only the last failure
                // is logged.
                if (_BulkUpdateRetryCount < _BulkUpdateMaxRetry)
                {
                    Thread.Sleep(1000);
                    BulkUpdate(refId, smsInOutBoxDetailIds, status);
                }
                else
                {
                    QuickLog.Log("BulkUpdate Error", $"refId : {refId} *** status : {status.GetValue()} *** Error: {ex.Message} , InrErr : {ex.InnerException?.Message}", "");
                }
            }
        }
        int _BulkUpdate_RefIdRetryCount = 0;
        int _BulkUpdate_RefIdMaxRetryCount = 10;

        /// <summary>
        /// Same two-step write as BulkUpdate, but for a table the caller builds. Its columns must
        /// follow dbo.MobileMessageRefIdTableType in order (detail id, ref id, status), as
        /// PrepareRefIdsToBulkInsertDetialsInfoTable builds them. When the details-info write
        /// returns false, uspSMSInOutBoxDetailsRefId_BulkUpdate gets the same table.
        /// </summary>
        public void BulkUpdate_RefId(DataTable smsDetailsRefIds)
        {

            // A true result returns at once and leaves the retry counter untouched.
            if (BulkInsertIntoDetialsInfo(smsDetailsRefIds))
            {
                return;
            }

            // Counted only when the fallback runs, and reset after it succeeds. A failure below 10
            // retries the whole method, details-info write included.
            _BulkUpdate_RefIdRetryCount++;

            try
            {
                var data = new SqlParameter { ParameterName = "data", SqlDbType = SqlDbType.Structured, Value = smsDetailsRefIds, TypeName = "dbo.MobileMessageRefIdTableType" };
                var result = new SqlParameter { ParameterName = "result", Value = true, Direction = ParameterDirection.Output };

                context.Database.ExecuteSqlCommand("dbo.uspSMSInOutBoxDetailsRefId_BulkUpdate @data, @result out ", data, result);
                _BulkUpdate_RefIdRetryCount = 0;
            }
            catch (Exception exp)
            {
                // Each retry posts the stack trace to the smspanel Slack channel and writes a log
                // entry, then pauses one second. After the limit only the error message is logged,
                // and the method returns normally.
                if (_BulkUpdate_RefIdRetryCount < _BulkUpdate_RefIdMaxRetryCount)
                {
                    SlackNotification.SendMessageToSlack($"BulkUpdate_RefId Error and stTrace :{exp.StackTrace}", "smspanel");
                    QuickLog.Log($" BulkUpdate_RefId Retry", $"count: {_BulkUpdateRetryCount}", "");

                    Thread.Sleep(1000);
                    BulkUpdate_RefId(smsDetailsRefIds);
                }
                else
                {
                    QuickLog.Log($"BulkUpdate_RefId Error ex", $"ErrMsg : {exp.Message}", "");
                }
            }
        }

        /// <summary>
        /// Builds a table in the dbo.MobileMessageRefIdTableType row shape (detail id, ref id,
        /// status), one row per id. Table-valued parameters built from a DataTable are matched by
        /// column position, so this column order is what the procedure sees. An empty id list
        /// yields an empty table.
        /// </summary>
        private DataTable PrepareRefIdsToBulkInsertDetialsInfoTable(string refId, IEnumerable<long> smsInOutBoxDetailIds, SMSSendStatus status)
        {
            DataTable tvp = new DataTable();
            tvp.Columns.Add("SMSDetailsId", typeof(long));
            tvp.Columns.Add("RefID", typeof(string));
            tvp.Columns.Add("Status", typeof(int));
            foreach (var id in smsInOutBoxDetailIds)
            {
                tvp.Rows.Add(new object[] { id, refId, status.GetValue() });
            }
            return tvp;
        }

        int bulkInsertRetryCount = 0;
        /// <summary>
        /// Writes the rows through uspSMSInOutBoxDetailsInfo_Insert and returns the procedure's
        /// result output as a bool; callers treat false as the signal to update SMSInOutBoxDetails
        /// directly. Database errors are caught: below the limit a failure logs, waits one second
        /// and returns the result of a recursive attempt. After the limit it logs and returns
        /// false.
        /// </summary>
        private bool BulkInsertIntoDetialsInfo(DataTable smsDetailsRefIds)
        {
            try
            {
                // CommandTimeout belongs to the shared context, so 120 seconds also applies to
                // every later command the context runs, until another method changes it.
                context.Database.CommandTimeout = 120;
                // Reset by a success, and compared with the BulkUpdate_RefId limit of 10.
                bulkInsertRetryCount++;
                var data = new SqlParameter { ParameterName = "data", SqlDbType = SqlDbType.Structured, Value = smsDetailsRefIds, TypeName = "dbo.MobileMessageRefIdTableType" };
                // The initial true gives the output parameter its bit type by inference;
                // Convert.ToBoolean below reads the value the procedure wrote.
                var result = new SqlParameter { ParameterName = "result", Value = true, Direction = ParameterDirection.Output };

                context.Database.ExecuteSqlCommand("dbo.uspSMSInOutBoxDetailsInfo_Insert @data, @result out ", data, result);

                bulkInsertRetryCount = 0;
                return Convert.ToBoolean(result.Value);
            }
            catch (Exception exp)
            {
                // The limit is _BulkUpdate_RefIdMaxRetryCount, which is 10. With the counter
                // starting at 0, attempts run with counts 1 to 10, and the tenth failure returns
                // false.
                if (bulkInsertRetryCount < _BulkUpdate_RefIdMaxRetryCount)
                {
                    QuickLog.Log($" BulkInsertIntoDetialsInfo Retry", $"count: {bulkInsertRetryCount}", "");
                    Thread.Sleep(1000);
                    return BulkInsertIntoDetialsInfo(smsDetailsRefIds);
                }
                else
                {
                    QuickLog.Log($"BulkInsertIntoDetialsInfo Error ex", $"ErrMsg : {exp.Message}", "");
                    return false;
                }
            }
        }

        /// <summary>
        /// Makes a single attempt: sends the table to uspArianTellDeliveryReport_BulkUpdate and
        /// returns its result output, or logs and returns false on any exception. Unlike the
        /// send-result writers, it does not go through BulkInsertIntoDetialsInfo first.
        /// </summary>
        public bool UpdateArianTellDeliveryReport(DataTable smsDetailsRefIds)
        {
            _BulkUpdate_RefIdRetryCount++;

            try
            {
                var data = new SqlParameter { ParameterName = "data", SqlDbType = SqlDbType.Structured, Value = smsDetailsRefIds, TypeName = "dbo.MobileMessageRefIdTableType" };
                var result = new SqlParameter { ParameterName = "result", Value = true, Direction = ParameterDirection.Output };

                context.Database.ExecuteSqlCommand("dbo.uspArianTellDeliveryReport_BulkUpdate @data, @result out ", data, result);


                return Convert.ToBoolean(result.Value);
            }
            catch (Exception exp)
            {
                QuickLog.Log($"BulkUpdate_ArianTellDeliveryReport Error ex", $"ErrMsg : {exp.Message}", "");
                return false;
            }
        }

        /// <summary>
        /// Like the three-argument Update, but it also writes Delivery. It makes one attempt and
        /// lets exceptions reach the caller.
        /// </summary>
        public void Update(long id, string refId, int delivery, SMSSendStatus status)
        {
            var query = "update SMSInOutBoxDetails " +
                $"set RefId = @refId, SendStatus = {status.GetValue()}, Delivery = {delivery}, SendTime = getdate() " +
                $"where (ID = {id})";

            var refIdPram = new SqlParameter { ParameterName = "refId", Value = refId ?? string.Empty };

            context.Database.ExecuteSqlCommand(query, refIdPram);
        }

        /// <summary>
        /// Returns the procedure's strings as a deferred query; each enumeration runs the procedure
        /// again.
        /// </summary>
        public IEnumerable<string> GetRahyabRefIdList(int smsInOutBoxId)
        {
            var smsInOutBoxIdPram = new SqlParameter
            {
                ParameterName = "smsInOutBoxId",
                Value = smsInOutBoxId
            };

            return context.Database.SqlQuery<string>("dbo.uspSMSInOutBoxDetails_GetRahyabRefIdList_Jadid @smsInOutBoxId", smsInOutBoxIdPram);
        }


        /// <summary>
        /// Both arguments go to the procedure by position. The bool travels as a bit, and false is
        /// sent when the caller leaves it out. The query runs when the result is enumerated.
        /// </summary>
        public IEnumerable<string> GetSlsRefIdList(int smsInOutBoxId, bool ReDeliveryReport = false)
        {
            var smsInOutBoxIdPram = new SqlParameter
            {
                ParameterName = "smsInOutBoxId",
                Value = smsInOutBoxId
            };
            var reDeliveryReportPram = new SqlParameter
            {
                ParameterName = "reDeliveryReport",
                Value = ReDeliveryReport
            };

            return context.Database.SqlQuery<string>("dbo.uspSMSInOutBoxDetails_GetSlsRefIdList_Jadid @smsInOutBoxId, @reDeliveryReport", smsInOutBoxIdPram, reDeliveryReportPram);
        }

        /// <summary>
        /// Unlike the other ref-id lookups, this one materializes with ToList, so the procedure
        /// runs once, inside this call.
        /// </summary>
        public IEnumerable<VoiceSMSDetailsInfoModel> GetVoiceRefIdList(int smsInOutBoxId)
        {
            var smsInOutBoxIdPram = new SqlParameter
            {
                ParameterName = "smsInOutBoxId",
                Value = smsInOutBoxId
            };

            return context.Database.SqlQuery<VoiceSMSDetailsInfoModel>("dbo.uspSMSInOutBoxDetails_GetVoiceRefIdList @smsInOutBoxId ", smsInOutBoxIdPram).ToList();
        }

        /// <summary>
        /// Returns, as a deferred query, the procedure's id and mobile pairs for one inbox and ref
        /// id, with the 48-hour flag sent as a bit. refId is passed unchanged, and ADO.NET leaves
        /// out a parameter whose Value is null, so a null refId leaves that argument unsent.
        /// </summary>
        public IEnumerable<SmsOutboxDetailIdAndMobileModel> GetRahyabSentAndNotDeliveredByRefId(int smsInOutBoxId, string refId, bool _48HourseDeliveryReport = false)
        {
            var smsInOutBoxIdPram = new SqlParameter
            {
                ParameterName = "smsInOutBoxId",
                Value = smsInOutBoxId
            };

            var refIdPram = new SqlParameter
            {
                ParameterName = "refId",
                Value = refId
            };

            var is48HouresDeliveryReport = new SqlParameter
            {
                ParameterName = "is48HouresDeliveryReport",
                Value = _48HourseDeliveryReport
            };

            return context.Database.SqlQuery<SmsOutboxDetailIdAndMobileModel>("dbo.uspSMSInOutBoxDetails_GetRahyabSentAndNotDeliveredByRefId @smsInOutBoxId, @refId, @is48HouresDeliveryReport", smsInOutBoxIdPram, refIdPram, is48HouresDeliveryReport);
        }

        /// <summary>
        /// Same shape as the lookup above, but without the 48-hour flag.
        /// </summary>
        public IEnumerable<SmsOutboxDetailIdAndMobileModel> GetPMeliSentAndNotDeliveredByRefId(int smsInOutBoxId, string refId)
        {
            var smsInOutBoxIdPram = new SqlParameter
            {
                ParameterName = "smsInOutBoxId",
                Value = smsInOutBoxId
            };

            var refIdPram = new SqlParameter
            {
                ParameterName = "refId",
                Value = refId
            };

            return context.Database.SqlQuery<SmsOutboxDetailIdAndMobileModel>("dbo.uspSMSInOutBoxDetails_GetPMeliSentAndNotDeliveredByRefId @smsInOutBoxId, @refId ", smsInOutBoxIdPram, refIdPram);
        }

        /// <summary>
        /// Adds reDeliveryReport as a fourth positional argument; both flags default to false.
        /// </summary>
        public IEnumerable<SmsOutboxDetailIdAndMobileModel> GetSlsSentAndNotDeliveredByRefId(int smsInOutBoxId, string refId, bool _48HourseDeliveryReport = false, bool reDeliveryReport = false)
        {
            var smsInOutBoxIdPram = new SqlParameter
            {
                ParameterName = "smsInOutBoxId",
                Value = smsInOutBoxId
            };

            var refIdPram = new SqlParameter
            {
                ParameterName = "refId",
                Value = refId
            };

            var is48HouresDeliveryReport = new SqlParameter
            {
                ParameterName = "is48HouresDeliveryReport",
                Value = _48HourseDeliveryReport
            };
            var reDeliveryReportPram = new SqlParameter
            {
                ParameterName = "reDeliveryReport",
                Value = reDeliveryReport
            };

            return context.Database.SqlQuery<SmsOutboxDetailIdAndMobileModel>("dbo.uspSMSInOutBoxDetails_GetSlsSentAndNotDeliveredByRefId @smsInOutBoxId, @refId, @is48HouresDeliveryReport, @reDeliveryReport",
                smsInOutBoxIdPram, refIdPram, is48HouresDeliveryReport, reDeliveryReportPram);
        }

        int _UpdateSmsCostRetryCount = 0;
        int _DoUpdateSmsCostMaxRetry = 15;
        /// <summary>
        /// Runs uspSMSInOutBox_DoUpdateSMSCost with the three per-operator prices and returns true
        /// only when the procedure's return code is 1. Any other code, including 0 when no row
        /// comes back, gives false.
        /// </summary>
        public bool DoUpdateSmsCost(int smsInOutBoxId, decimal mciCost, decimal mtnCost, decimal rightelCost)
        {
            int result = 0;
            try
            {
                // Counted per attempt and reset by a success; GetSmsTotalCost also increments it,
                // so the two methods share one budget of 15.
                _UpdateSmsCostRetryCount++;
                var smsInOutBoxIdPram = new SqlParameter
                {
                    ParameterName = "smsInOutBoxId",
                    Value = smsInOutBoxId
                };

                // SqlDbType.Money fixes the parameter type; otherwise a decimal value would be
                // inferred as Decimal.
                var mciCostPram = new SqlParameter
                {
                    ParameterName = "mciCost",
                    Value = mciCost,
                    SqlDbType = SqlDbType.Money
                };
                var mtnCostPram = new SqlParameter
                {
                    ParameterName = "mtnCost",
                    Value = mtnCost,
                    SqlDbType = SqlDbType.Money
                };
                var rightelCostPram = new SqlParameter
                {
                    ParameterName = "rightelCost",
                    Value = rightelCost,
                    SqlDbType = SqlDbType.Money
                };

                // SqlQuery cannot read a procedure's return code directly. The batch therefore
                // declares @result, stores the return value in it, and selects it as a one-column
                // row that FirstOrDefault reads.
                result = context.Database.SqlQuery<int>("declare @result int exec @result = dbo.uspSMSInOutBox_DoUpdateSMSCost @smsInOutBoxId, @mciCost, @mtnCost,@rightelCost select @result",
                    smsInOutBoxIdPram, mciCostPram, mtnCostPram, rightelCostPram).FirstOrDefault();
                _UpdateSmsCostRetryCount = 0;
            }
            catch (Exception)
            {
                // Once the limit is reached, the catch falls through with result still 0, so the
                // method returns false instead of throwing.
                if (_UpdateSmsCostRetryCount < _DoUpdateSmsCostMaxRetry)
                {
                    Thread.Sleep(1000);
                    // The recursive retry's result is the call's result.
                    return DoUpdateSmsCost(smsInOutBoxId, mciCost, mtnCost, rightelCost);
                }
            }

            return result == 1;
        }
        /// <summary>
        /// Asks an HTTP transfer service to copy the file, passing both its public web path and the
        /// original textFilePath, and counts success as the absence of a WebException. It does not
        /// retry by itself; retryCount only decides whether a failure is final. Below
        /// _MaxCountRetry it pauses 200 ms and returns false so the caller can try again; at the
        /// limit it also logs and posts to Slack.
        /// </summary>
        private bool DownloadFileFromSourceToDestination(string textFilePath, int retryCount)
        {
            string api = "http://files1.transfer.example/api/v1/TransferFile/Transfer";
            // The site-root folder prefix is swapped for the panel's web base address and
            // backslashes become slashes, so a file at Files\a.txt under that root becomes the
            // base address followed by Files/a.txt. A path outside the root keeps its drive prefix
            // and only has its slashes changed.
            var remoteUrl = textFilePath.Replace("C:\\Sites\\sms\\", "https://panel.example/")
                                        .Replace("\\", "/");

            var localUrl = textFilePath;

            api += $"?remoteUrl={remoteUrl}&localUrl={localUrl}";
            using (var client = new MyWebClient())
            {
                // Only WebException is caught. Any other exception from the request leaves this
                // method and the loop that called it.
                try
                {
                    // WebClient throws WebException for a failed connection and for any
                    // non-success HTTP status, so reaching this return means the service answered
                    // successfully. The response body is not inspected.
                    client.DownloadString(api);
                    return true;
                }
                catch (WebException wex)
                {
                    // Response is null when no HTTP answer arrived, as with a timeout or refused
                    // connection. In that case the log carries the exception message instead of a
                    // status code.
                    var httpResponse = wex.Response as HttpWebResponse;
                    if (httpResponse != null)
                    {
                        QuickLog.Log("DownloadFileFromSourceToDestination request Not Ok", $"response is {httpResponse.StatusCode}", "");
                    }
                    else
                    {
                        QuickLog.Log("DownloadFileFromSourceToDestination request Not Ok", $"message is " + wex.Message, "");
                    }

                    if (retryCount < _MaxCountRetry)
                    {
                        Thread.Sleep(200);
                        return false;
                    }

                    QuickLog.Log("DownloadFileFromSourceToDestinationError", wex.Message, "");
                    SlackNotification.SendMessageToSlack($"DownloadFileFromSourceToDestination Error , ex : {wex.Message} , Inner : {wex.InnerException?.Message}", "smspanel");

                    return false;
                }
            }
        }
        /// <summary>
        /// Transfers the number file, then has uspSMSInOutBoxDetails_BulkInsertFromFile load it
        /// into the inbox's details, optionally also adding the contacts to a phone book group.
        /// Returns the procedure's result output, or false when the transfer or the load fails.
        /// </summary>
        public bool BulkInsertNumbersFromFile(int smsInOutBoxId, int userId, int? phoneBookGroupId, string creatorIp, string textFilePath, string textFieldTerminator, bool contactNumbersAddToPhoneBook)
        {
            int _RetryCount = 0;
            bool DownloadFileResult = DownloadFileFromSourceToDestination(textFilePath, _RetryCount);
            // The first attempt uses count 0, and the loop raises the count before each retry, so
            // attempts run with counts 0 to 10: eleven in all, one second apart. The attempt with
            // count 10 is the one the download helper treats as final and reports.
            while (DownloadFileResult == false && _RetryCount < _MaxCountRetry)
            {
                System.Threading.Thread.Sleep(1000);
                _RetryCount++;
                DownloadFileResult = DownloadFileFromSourceToDestination(textFilePath, _RetryCount);
            }
            // Adds a second log entry and Slack message on top of the helper's final report.
            if (DownloadFileResult == false)
            {
                QuickLog.Log("BulkInsertNumbersFromFile Error", $"smsId = {smsInOutBoxId} , textFilePath = {textFilePath}", "");
                SlackNotification.SendMessageToSlack($"BulkInsertNumbersFromFileError smsId = {smsInOutBoxId} , textFilePath = {textFilePath}", "smspanel");
                return false;
            }

            // The 900 seconds stays on the shared context after this call and applies to every
            // later command it runs.
            context.Database.CommandTimeout = 900;
            try
            {
                var smsInOutBoxIdPram = new SqlParameter { ParameterName = "smsInOutBoxId", Value = smsInOutBoxId };
                var userIdPram = new SqlParameter { ParameterName = "userId", Value = userId };
                var creatorIpPram = new SqlParameter { ParameterName = "creatorIp", Value = creatorIp };
                var textFieldTerminatorPram = new SqlParameter { ParameterName = "textFieldTerminator", Value = textFieldTerminator };
                var textRowTerminatorPram = new SqlParameter { ParameterName = "textRowTerminator", Value = textFieldTerminator };
                // SqlDbType.Int is set because DBNull gives ADO.NET no type to infer; a null group
                // id is sent as SQL NULL.
                var phoneBookGroupIdPram = new SqlParameter { ParameterName = "phoneBookGroupId", SqlDbType = SqlDbType.Int, Value = phoneBookGroupId ?? (object)DBNull.Value };
                var textFilePathPram = new SqlParameter { ParameterName = "textFilePath", Value = textFilePath };

                var contactNumbersAddToPhoneBookPram = new SqlParameter { ParameterName = "addToPhoneBook", Value = contactNumbersAddToPhoneBook };

                // The initial false makes the output parameter a bit; the cast to bool below reads
                // the value the procedure wrote.
                var result = new SqlParameter { ParameterName = "result", Value = false, Direction = ParameterDirection.Output };


                context.Database.ExecuteSqlCommand("dbo.uspSMSInOutBoxDetails_BulkInsertFromFile @smsInOutBoxId, @userId, @phoneBookGroupId, @creatorIp, @textFilePath, @textFieldTerminator, @textRowTerminator, @addToPhoneBook, @result out",
                        smsInOutBoxIdPram, userIdPram, phoneBookGroupIdPram, creatorIpPram, textFilePathPram, textFieldTerminatorPram, textRowTerminatorPram,
                        contactNumbersAddToPhoneBookPram,
                        result
                    );

                return (bool)result.Value;
            }
            catch (Exception m1)
            {
                QuickLog.Log("BulkInsertNumbersFromFileError2", $"m is " + m1.Message + " and inner " + m1.InnerException?.Message, "");
                return false;
            }
        }


        /// <summary>
        /// Runs only the transfer step of the seven-argument BulkInsertNumbersFromFile, with the
        /// same eleven attempts, and returns whether the file got through. smsCampaignId appears
        /// only in the failure log and the Slack message.
        /// </summary>
        public bool CopyNumbersFileFromPanelServerToDBServer(int smsCampaignId, string textFilePath)
        {
            int _RetryCount = 0;
            bool DownloadFileResult = DownloadFileFromSourceToDestination(textFilePath, _RetryCount);
            while (DownloadFileResult == false && _RetryCount < _MaxCountRetry)
            {
                System.Threading.Thread.Sleep(1000);
                _RetryCount++;
                DownloadFileResult = DownloadFileFromSourceToDestination(textFilePath, _RetryCount);
            }
            if (DownloadFileResult == false)
            {
                QuickLog.Log("BulkInsertNumbersFromFile Error", $"smsId = {smsCampaignId} , textFilePath = {textFilePath}", "");
                SlackNotification.SendMessageToSlack($"BulkInsertNumbersFromFileError smsId = {smsCampaignId} , textFilePath = {textFilePath}", "smspanel");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Transfers the file through a second transfer endpoint, then runs
        /// uspUserSentMessageNumbers_BulkInsertFromFile on it. Returns that procedure's result
        /// output, or false when the load throws.
        /// </summary>
        public bool BulkInsertNumbersFromFile(int smsInOutBoxId, int userId, string textFilePath, string textFieldTerminator)
        {
            // Uses the class-level counter, which a downloaded file resets, so every call gets up
            // to nine retries.
            _RetryCount++;

            string api = "http://files2.transfer.example/api/v1/TransferFile/Transfer";
            var remoteUrl = textFilePath.Replace("C:\\Sites\\sms\\", "https://panel.example/")
                                        .Replace("\\", "/");

            var localUrl = textFilePath;

            api += $"?remoteUrl={remoteUrl}&localUrl={localUrl}";
            using (var client = new MyWebClient())
            {
                try
                {
                    // As in DownloadFileFromSourceToDestination, only a WebException counts as a
                    // failed transfer; other exceptions propagate to the caller.
                    client.DownloadString(api);
                    _RetryCount = 0;
                }
                catch (WebException ex)
                {
                    // The whole call is retried; once the retries are spent the file never
                    // reached the database server, so the load does not run.
                    if (_RetryCount < _MaxCountRetry)
                    {
                        Thread.Sleep(200);
                        // The recursive call's result is returned as it is, so a retry that
                        // succeeds carries the load's result back to the first caller.
                        return BulkInsertNumbersFromFile(smsInOutBoxId, userId, textFilePath, textFieldTerminator);
                    }

                    QuickLog.Log("BulkInsertNumbersFromFileError", ex.Message, "");
                    SlackNotification.SendMessageToSlack($"Error In DownloadFile with Api , ex : {ex.Message} , Inner : {ex.InnerException?.Message}", "smspanel");
                    return false;
                }
            }


            // Like the 900-second setting in the other overload, this value remains on the shared
            // context after the call.
            context.Database.CommandTimeout = 600;
            try
            {
                var smsInOutBoxIdPram = new SqlParameter { ParameterName = "smsInOutBoxId", Value = smsInOutBoxId };
                var userIdPram = new SqlParameter { ParameterName = "userId", Value = userId };
                var textFieldTerminatorPram = new SqlParameter { ParameterName = "textFieldTerminator", Value = textFieldTerminator };
                var textRowTerminatorPram = new SqlParameter { ParameterName = "textRowTerminator", Value = textFieldTerminator };
                var textFilePathPram = new SqlParameter { ParameterName = "textFilePath", Value = textFilePath };

                var result = new SqlParameter { ParameterName = "result", Value = false, Direction = ParameterDirection.Output };


                context.Database.ExecuteSqlCommand("dbo.uspUserSentMessageNumbers_BulkInsertFromFile @smsInOutBoxId, @userId, @textFilePath, @textFieldTerminator, @textRowTerminator, @result out",
                        smsInOutBoxIdPram, userIdPram,
                        textFilePathPram, textFieldTerminatorPram, textRowTerminatorPram, result
                    );

                return (bool)result.Value;
            }
            catch (Exception m1)
            {
                QuickLog.Log("BulkInsertNumbersFromFileError2", $"m is " + m1.Message + " and inner " + m1.InnerException?.Message, "");
                return false;
            }


        }

        /// <summary>
        /// Marks every detail of the inbox that is still at SendStatus None as Error and leaves
        /// rows already past None alone. Returns true when at least one row changed, so a second
        /// call on the same inbox returns false.
        /// </summary>
        public bool UpdateSendStatusToError(int smsInOutBoxId)
        {
            var query = "update SMSInOutBoxDetails " +
                $"set SendStatus = {SMSSendStatus.Error.GetValue()} " +
                $"where (SMSInOutBox_ID = {smsInOutBoxId}) and (SendStatus = {SMSSendStatus.None.GetValue()})";

            return (context.Database.ExecuteSqlCommand(query) > 0);
        }

        /// <summary>
        /// Returns the ref id that uspSMSInOutBoxDetails_GetLastBatchRefId writes to its output
        /// parameter.
        /// </summary>
        public string GetLastBatchRefId(int smsInOutBoxId)
        {
            var smsInOutBoxIdPram = new SqlParameter
            {
                ParameterName = "smsInOutBoxId",
                Value = smsInOutBoxId
            };

            // ADO.NET needs an explicit Size to allocate a string output parameter; a value longer
            // than 100 characters comes back cut to 100.
            var refIdPram = new SqlParameter
            {
                ParameterName = "refId",
                Value = string.Empty,
                Size = 100,
                Direction = ParameterDirection.Output
            };

            context.Database.ExecuteSqlCommand("dbo.uspSMSInOutBoxDetails_GetLastBatchRefId @smsInOutBoxId, @refId out", smsInOutBoxIdPram, refIdPram);

            return (string)refIdPram.Value;
        }

        /// <summary>
        /// Marks the given details as Sent, with the current server time and a delivery code picked
        /// from the route's own delivery enum.
        /// </summary>
        public void UpdateLastBatchOnSendError(SMSRoutes smsRoute, IEnumerable<long> smsInOutBoxDetailIds)
        {
            var delivery = 0;
            // Routes are grouped. For example, Magfa and MagfaWebservice both take
            // MagfaSMSDelivery.RecievedITC, while SLS takes SlsSmsDelivery.Sent; each code is the
            // number its GetValue returns.
            switch (smsRoute)
            {
                case SMSRoutes.Rahyab:
                case SMSRoutes.RahyabWebservice:
                    delivery = RahyabSMSDelivery.Check_OK.GetValue();
                    break;

                case SMSRoutes.Magfa:
                case SMSRoutes.MagfaWebservice:
                    delivery = MagfaSMSDelivery.RecievedITC.GetValue();
                    break;
                case SMSRoutes.SLS:
                    delivery = SlsSmsDelivery.Sent.GetValue();
                    break;
                case SMSRoutes.Asanak:
                case SMSRoutes.DidehbanWebservice:
                    delivery = AsanakSmsDelivery.TelecomsWasDelivered.GetValue();
                    break;
                case SMSRoutes.ArianTellSimcard:
                    delivery = SimCardSmsDelivery.Pending.GetValue();
                    break;
                case SMSRoutes.RPG5000:
                    delivery = RpgSmsDelivery.Pending.GetValue();
                    break;

                // Any other route keeps delivery at 0, and its rows are still marked Sent.
                default:
                    break;
            }
            // The ids go straight into the IN list, so {12, 13} becomes ID in (12,13).
            var detailsIds = string.Join(",", smsInOutBoxDetailIds);
            var query = "update SMSInOutBoxDetails " +
            $"set SendStatus = {SMSSendStatus.Sent.GetValue()}, Delivery = {delivery}, SendTime = getdate() " +
            $"where (ID in ({detailsIds}))";

            context.Database.ExecuteSqlCommand(query);
        }

        /// <summary>
        /// The change is made by uspSMSInOutBoxDetails_UpdateDeliveryStatus for one detail id, and
        /// the affected-row count is not returned.
        /// </summary>
        public void UpdateDeliveryStatus(int id, int delivery)
        {
            var smsInOutBoxDetailIdPram = new SqlParameter
            {
                ParameterName = "smsInOutBoxDetailId",
                Value = id
            };

            var deliveryPram = new SqlParameter
            {
                ParameterName = "delivery",
                Value = delivery
            };

            context.Database.ExecuteSqlCommand("dbo.uspSMSInOutBoxDetails_UpdateDeliveryStatus @smsInOutBoxDetailId, @delivery", smsInOutBoxDetailIdPram, deliveryPram);
        }

        /// <summary>
        /// Sets one delivery code on every detail of the inbox that carries the given RefId, so a
        /// whole batch sharing one ref id is updated in one statement.
        /// </summary>
        public void UpdateBatchDeliveryForSls(int smsInOutBoxId, string refId, SlsSmsDelivery delivery)
        {
            var query = "update SMSInOutBoxDetails " +
            $"set Delivery = {delivery.GetValue()} " +
            $"where (SMSInOutBox_ID = {smsInOutBoxId}) and (RefId = @refId)";

            var refIdPram = new SqlParameter { ParameterName = "refId", Value = refId ?? string.Empty };

            context.Database.ExecuteSqlCommand(query, refIdPram);
        }

        public void UpdateDeliveryRahyabForBlockList(int smsInOutBoxId)
        {
            var smsInOutBoxIdPram = new SqlParameter
            {
                ParameterName = "smsInOutBoxId",
                Value = smsInOutBoxId
            };

            context.Database.ExecuteSqlCommand("dbo.uspSMSInOutBoxDetails_UpdateDeliveryRahyabForBlockList @smsInOutBoxId", smsInOutBoxIdPram);
        }

        /// <summary>
        /// Filters by inbox id only and returns an untracked IQueryable, so callers can add filters
        /// or paging that still run in SQL.
        /// </summary>
        public IQueryable<SMSInOutBoxDetail> GetByRefId(int smsInOutBoxId)
        {
            return context.SMSInOutBoxDetails.AsNoTracking().Where(x => x.SMSInOutBox_ID == smsInOutBoxId);
        }

        /// <summary>
        /// Logs the entity id and count, then returns the procedure's rows as a deferred query that
        /// runs when the caller enumerates it.
        /// </summary>
        public IEnumerable<CorrespondingAndIntelligentNotSentList> GetCorrespondingAndIntelligentNotSentList(EntityType entityType, int entityId, int count)

        {
            int PropRetryCount = 0;
            try
            {
                PropRetryCount++;
                QuickLog.Log("GetCorrespondingAndIntelligentNotSentList method", $"entityId : {entityId} and count : {count} ", "");
                var entityTypePram = new SqlParameter
                {
                    ParameterName = "entityType",
                    Value = entityType.GetValue()
                };

                var entityIdPram = new SqlParameter
                {
                    ParameterName = "entityId",
                    Value = entityId
                };

                var countPram = new SqlParameter
                {
                    ParameterName = "count",
                    Value = count
                };


                return context.Database.SqlQuery<CorrespondingAndIntelligentNotSentList>("dbo.uspSMSInOutBoxDetails_GetCorrespondingAndIntelligentNotSentList @entityType, @entityId, @count", entityTypePram, entityIdPram, countPram);

            }
            catch (Exception ex)
            {
                if (PropRetryCount < 15)
                {
                    Thread.Sleep(800);
                    GetCorrespondingAndIntelligentNotSentList(entityType, entityId, count);
                }
                QuickLog.Log("GetCorrespondingAndIntelligentNotSentList method Error", $"body : " + ex.InnerException.Message + " and stacktrace : " + ex.StackTrace, "");
                throw;
            }

        }
        /// <summary>
        /// Has the same call shape as the method above, but ToList runs the procedure inside the
        /// try. A database error is therefore logged and turned into an empty list instead of an
        /// exception.
        /// </summary>
        public IEnumerable<CorrespondingAndIntelligentNotSentList> GetCorrespondingAndIntelligentNotSentList_TepmKrmi(EntityType entityType, int entityId, int count)

        {
            try
            {
                var entityTypePram = new SqlParameter
                {
                    ParameterName = "entityType",
                    Value = entityType.GetValue()
                };

                var entityIdPram = new SqlParameter
                {
                    ParameterName = "entityId",
                    Value = entityId
                };

                var countPram = new SqlParameter
                {
                    ParameterName = "count",
                    Value = count
                };


                return context.Database.SqlQuery<CorrespondingAndIntelligentNotSentList>("dbo.uspSMSInOutBoxDetails_GetCorrespondingAndIntelligentNotSentList_TempKrmi @entityType, @entityId, @count", entityTypePram, entityIdPram, countPram).ToList();

            }
            catch (Exception ex)
            {
                List<CorrespondingAndIntelligentNotSentList> myList = new List<CorrespondingAndIntelligentNotSentList>();

                QuickLog.Log("GetCorrespondingAndIntelligentNotSentList method Error", $"body : " + ex.InnerException?.Message + " and stacktrace : " + ex.StackTrace, "");
                return myList;
            }

        }

        /// <summary>
        /// Writes the same log entry as the general variant, then returns the user-specific
        /// procedure's rows as a deferred query.
        /// </summary>
        public IEnumerable<CorrespondingAndIntelligentNotSentList> GetCorrespondingAndIntelligentNotSentList_ForSpecificUser(EntityType entityType, int entityId, int count)

        {
            try
            {
                QuickLog.Log("GetCorrespondingAndIntelligentNotSentList method", $"entityId : {entityId} and count : {count} ", "");
                var entityTypePram = new SqlParameter
                {
                    ParameterName = "entityType",
                    Value = entityType.GetValue()
                };

                var entityIdPram = new SqlParameter
                {
                    ParameterName = "entityId",
                    Value = entityId
                };

                var countPram = new SqlParameter
                {
                    ParameterName = "count",
                    Value = count
                };


                return context.Database.SqlQuery<CorrespondingAndIntelligentNotSentList>("dbo.uspSMSInOutBoxDetails_GetCorrespondingAndIntelligentNotSentList_ForSpecificUser @entityType, @entityId, @count", entityTypePram, entityIdPram, countPram);

            }
            catch (Exception ex)
            {
                QuickLog.Log("GetCorrespondingAndIntelligentNotSentList method Error", $"body : " + ex.InnerException?.Message + " and stacktrace : " + ex.StackTrace, "");
                List<CorrespondingAndIntelligentNotSentList> myList = new List<CorrespondingAndIntelligentNotSentList>();
                return myList;
            }

        }

        /// <summary>
        /// Returns the procedure's ref ids for one entity as a deferred query.
        /// </summary>
        public IEnumerable<string> GetRahyabManyToManyRefIdList(EntityType entityType, int entityId)
        {
            var entityTypePram = new SqlParameter { ParameterName = "entityType", Value = entityType.GetValue() };
            var entityIdPram = new SqlParameter { ParameterName = "entityId", Value = entityId };

            return context.Database.SqlQuery<string>("dbo.uspSMSInOutBoxDetails_GetRahyabLikeToLikeRefIdList_Jadid @entityType, @entityId", entityTypePram, entityIdPram);
        }

        public void UpdateDeliveryRahyabManyToManyForBlockList(EntityType entityType, int entityId)
        {
            var entityTypePram = new SqlParameter { ParameterName = "entityType", Value = entityType.GetValue() };
            var entityIdPram = new SqlParameter { ParameterName = "entityId", Value = entityId };

            context.Database.ExecuteSqlCommand("dbo.uspSMSInOutBoxDetails_UpdateDeliveryRahyabLikeToLikeForBlockList @entityType, @entityId", entityTypePram, entityIdPram);
        }

        /// <summary>
        /// The procedure does the paging from pageIndex and pageSize, and its rows are mapped to
        /// SMSInOutBoxDetail by column name.
        /// </summary>
        public IEnumerable<SMSInOutBoxDetail> GetListForManyToMany(EntityType entityType, int entityId, int pageIndex, int pageSize)
        {
            var entityTypePram = new SqlParameter { ParameterName = "entityType", Value = entityType.GetValue() };
            var entityIdPram = new SqlParameter { ParameterName = "entityId", Value = entityId };
            var pageIndexPram = new SqlParameter { ParameterName = "pageIndex", Value = pageIndex };
            var pageSizePram = new SqlParameter { ParameterName = "pageSize", Value = pageSize };

            return context.Database.SqlQuery<SMSInOutBoxDetail>("dbo.uspSMSInOutBoxDetails_GetListForLikeToLike @entityType, @entityId, @pageIndex, @pageSize",
                entityTypePram, entityIdPram, pageIndexPram, pageSizePram);
        }
        /// <summary>
        /// Asks the route's procedure whether any detail among the given ref ids is undelivered
        /// since the window start, and returns its result output. Only the two Magfa routes,
        /// DidehbanWebservice and OwnOperatorAutomaticDelivery are handled; any other route throws
        /// an Exception with no message.
        /// </summary>
        public bool ExistNotDeliveredInBatchForManyToManySend(EntityType entityType, int entityId, RefItem[] refItems, int timeRange, SMSRoutes smsRoutes)
        {
            var refIds = refItems.Select(x => x.RefId).ToArray();
            // The window starts at local midnight, timeRange - 1 days back. timeRange 3 covers
            // today and the two days before; timeRange 1 starts at today's midnight.
            var startDate = DateTime.Now.AddDays(-timeRange + 1).Date;
            bool result;
            switch (smsRoutes)
            {
                case SMSRoutes.MagfaWebservice:
                case SMSRoutes.Magfa:
                    // Both branches build the same one-column RefId table for dbo.RefIdList, one
                    // row per ref id with duplicates kept; only the procedure differs.
                    var tvpRefIds = new DataTable();
                    tvpRefIds.Columns.Add("RefId", typeof(string));
                    foreach (var refId in refIds)
                    {
                        var row = tvpRefIds.NewRow();
                        row[0] = refId;
                        tvpRefIds.Rows.Add(row);
                    }

                    var entityTypePram = new SqlParameter { ParameterName = "entityType", SqlDbType = SqlDbType.Int, Value = entityType.GetValue() };
                    var entityIdPram = new SqlParameter { ParameterName = "entityId", SqlDbType = SqlDbType.Int, Value = entityId };
                    var startDatePram = new SqlParameter { ParameterName = "startDate", SqlDbType = SqlDbType.DateTime, Value = startDate };
                    var refIdsPram = new SqlParameter { ParameterName = "refIds", SqlDbType = SqlDbType.Structured, TypeName = "dbo.RefIdList", Value = tvpRefIds };
                    var resultPram = new SqlParameter { ParameterName = "result", Value = false, Direction = ParameterDirection.Output };


                    context.Database.ExecuteSqlCommand("dbo.uspSMSInOutBoxDetails_MagfaLikeToLikeExistNotDeliveredInBatch @entityType, @entityId, @startDate, @refIds, @result out", entityTypePram,
                        entityIdPram, startDatePram, refIdsPram, resultPram);

                    result = (bool)resultPram.Value;
                    break;
                // These two routes share the procedure whose name contains Asanak.
                case SMSRoutes.DidehbanWebservice:
                case SMSRoutes.OwnOperatorAutomaticDelivery:
                    var tvpRefIds2 = new DataTable();
                    tvpRefIds2.Columns.Add("RefId", typeof(string));
                    foreach (var refId in refIds)
                    {
                        var row = tvpRefIds2.NewRow();
                        row[0] = refId;
                        tvpRefIds2.Rows.Add(row);
                    }

                    var entityTypePram2 = new SqlParameter { ParameterName = "entityType", SqlDbType = SqlDbType.Int, Value = entityType.GetValue() };
                    var entityIdPram2 = new SqlParameter { ParameterName = "entityId", SqlDbType = SqlDbType.Int, Value = entityId };
                    var startDatePram2 = new SqlParameter { ParameterName = "startDate", SqlDbType = SqlDbType.DateTime, Value = startDate };
                    var refIdsPram2 = new SqlParameter { ParameterName = "refIds", SqlDbType = SqlDbType.Structured, TypeName = "dbo.RefIdList", Value = tvpRefIds2 };
                    var resultPram2 = new SqlParameter { ParameterName = "result", Value = false, Direction = ParameterDirection.Output };

                    context.Database.ExecuteSqlCommand("dbo.uspSMSInOutBoxDetails_AsanakLikeToLikeExistNotDeliveredInBatch @entityType, @entityId, @startDate, @refIds, @result out", entityTypePram2,
                        entityIdPram2, startDatePram2, refIdsPram2, resultPram2);

                    result = (bool)resultPram2.Value;
                    break;
                default:
                    throw new Exception();
            }

            return result;
        }

        /// <summary>
        /// Like GetLastBatchRefId, but keyed by entity type and id, with the same 100-character
        /// output size.
        /// </summary>
        public string GetLastBatchRefIdForManyToManySend(EntityType entityType, int entityId)
        {
            var entityTypePram = new SqlParameter { ParameterName = "entityType", Value = entityType.GetValue() };
            var entityIdPram = new SqlParameter { ParameterName = "entityId", Value = entityId };
            var refIdPram = new SqlParameter { ParameterName = "refId", Value = string.Empty, Size = 100, Direction = ParameterDirection.Output };


            context.Database.ExecuteSqlCommand("dbo.uspSMSInOutBoxDetails_GetLastBatchRefIdForLikeToLikeSend @entityType, @entityId, @refId out", entityTypePram, entityIdPram, refIdPram);

            return (string)refIdPram.Value;
        }

        /// <summary>
        /// Pages through the procedure's rows for one entity; the query runs when enumerated.
        /// </summary>
        public IEnumerable<SlsManyToManyForDeliveryReportList> GetSlsManyToManyForDeliveryReportList(EntityType entityType, int entityId, int pageIndex, int pageSize)
        {
            var entityTypePram = new SqlParameter { ParameterName = "entityType", Value = entityType.GetValue() };
            var entityIdPram = new SqlParameter { ParameterName = "entityId", Value = entityId };
            var pageIndexPram = new SqlParameter { ParameterName = "pageIndex", Value = pageIndex };
            var pageSizePram = new SqlParameter { ParameterName = "pageSize", Value = pageSize };

            return context.Database.SqlQuery<SlsManyToManyForDeliveryReportList>("dbo.uspSMSInOutBoxDetails_GetSlsLikeToLikeRefIdList_Jadid @entityType, @entityId, @pageIndex, @pageSize", entityTypePram, entityIdPram, pageIndexPram, pageSizePram);
        }

        /// <summary>
        /// Paging by pageIndex and pageSize is done inside the procedure; the result is a deferred
        /// query.
        /// </summary>
        public IEnumerable<SMSInOutBoxDetail> GetAsanakBatcthForDelivery(int smsInOutBoxId, int pageIndex, int pageSize)
        {
            var smsInOutBoxIdPram = new SqlParameter { ParameterName = "smsInOutBoxId", Value = smsInOutBoxId };
            var pageIndexPram = new SqlParameter { ParameterName = "pageIndex", Value = pageIndex };
            var pageSizePram = new SqlParameter { ParameterName = "pageSize", Value = pageSize };

            return context.Database.SqlQuery<SMSInOutBoxDetail>("dbo.uspSMSInOutBoxDetails_GetAsanakBatcthForDelivery @smsInOutBoxId, @pageIndex, @pageSize", smsInOutBoxIdPram, pageIndexPram, pageSizePram);
        }

        public string GetNumbersCommaSeparated(int smsInOutBoxId)
        {
            var smsInOutBoxIdPram = new SqlParameter { ParameterName = "smsInOutBoxId", Value = smsInOutBoxId };
            // Size -1 declares the output as nvarchar(max), so the whole comma-separated list
            // comes back uncut, however many numbers the inbox holds.
            var numbersPram = new SqlParameter { ParameterName = "numbers", Value = string.Empty, Size = -1, Direction = ParameterDirection.Output };

            context.Database.ExecuteSqlCommand("dbo.uspSMSInOutBoxDetails_GetNumbersCommaSeparated @smsInOutBoxId, @numbers out", smsInOutBoxIdPram, numbersPram);

            return (string)numbersPram.Value;
        }

        /// <summary>
        /// Sends the numbers as a one-column dbo.MobileNumberArrayTableType table, together with
        /// the inbox id, and returns the procedure's result output. Duplicates and order are passed
        /// through as given.
        /// </summary>
        public bool ScheduledGroupSendUpdateNumbers(int smsInOutBoxId, IEnumerable<string> numbers)
        {
            var data = new DataTable();
            data.Columns.Add("Number", typeof(string));
            foreach (var number in numbers)
            {
                data.Rows.Add(new object[] { number });
            }

            var dataPram = new SqlParameter { ParameterName = "numbers", SqlDbType = SqlDbType.Structured, Value = data, TypeName = "dbo.MobileNumberArrayTableType" };
            var smsInOutBoxIdPram = new SqlParameter { ParameterName = "smsInOutBoxId", Value = smsInOutBoxId };
            var result = new SqlParameter { ParameterName = "result", Value = false, Direction = ParameterDirection.Output };

            context.Database.ExecuteSqlCommand("dbo.uspSMSInOutBoxDetails_ScheduledGroupSendUpdateNumbers @smsInOutBoxId, @numbers, @result out", smsInOutBoxIdPram, dataPram, result);

            return (bool)result.Value;
        }

        /// <summary>
        /// Sets the NoCredit delivery code on the inbox's details that share the ref id. A null ref
        /// id is replaced with string.Empty so the parameter is always sent.
        /// </summary>
        public void UpdateBatchSlsDeliveryForNoCredit(int smsInOutBoxId, string smsRefId)
        {
            var query = "update dbo.SMSInOutBoxDetails " +
            $"set Delivery = {SlsSmsDelivery.NoCredit.GetValue()} " +
            $"where (SMSInOutBox_ID = {smsInOutBoxId}) and (RefId = @smsRefId)";

            var smsRefIdPram = new SqlParameter { ParameterName = "smsRefId", SqlDbType = SqlDbType.NVarChar, Value = smsRefId ?? string.Empty };

            context.Database.ExecuteSqlCommand(query, smsRefIdPram);
        }

        /// <summary>
        /// Ref id of the inbox's highest-ID detail. null comes back both when the inbox has no
        /// details and when that row has no ref id, so a caller cannot tell the two cases apart.
        /// </summary>
        public string GetLastRefId(int smsInOutBoxId)
        {
            return context.SMSInOutBoxDetails.Where(x => x.SMSInOutBox_ID == smsInOutBoxId)
                            .OrderByDescending(x => x.ID)
                            .Select(x => x.RefId)
                            .FirstOrDefault();
        }

        /// <summary>
        /// Ref id of the lowest-ID detail, with the same null rule as GetLastRefId.
        /// </summary>
        public string GetFirstRefId(int smsInOutBoxId)
        {
            return context.SMSInOutBoxDetails.Where(x => x.SMSInOutBox_ID == smsInOutBoxId)
                            .OrderBy(x => x.ID)
                            .Select(x => x.RefId)
                            .FirstOrDefault();
        }

        public string GetBlockedNumbers(int smsInOutBoxId)
        {
            var smsInOutBoxIdPram = new SqlParameter { ParameterName = "smsInOutBoxId", Value = smsInOutBoxId };
            // int.MaxValue as the Size keeps ADO.NET from truncating a long output list.
            var resultPram = new SqlParameter { ParameterName = "result", Value = string.Empty, Size = int.MaxValue, Direction = ParameterDirection.Output };

            context.Database.ExecuteSqlCommand("dbo.uspSMSInOutBoxDetails_GetBlockedNumbers @smsInOutBoxId, @result out", smsInOutBoxIdPram, resultPram);

            return (string)resultPram.Value;
        }

        /// <summary>
        /// Another procedure-side paging query, mapped to SMSInOutBoxDetail and run on enumeration.
        /// </summary>
        public IEnumerable<SMSInOutBoxDetail> GetSimcardBatcthForDelivery(int smsInOutBoxId, int pageIndex, int pageSize)
        {
            var smsInOutBoxIdPram = new SqlParameter { ParameterName = "smsInOutBoxId", Value = smsInOutBoxId };
            var pageIndexPram = new SqlParameter { ParameterName = "pageIndex", Value = pageIndex };
            var pageSizePram = new SqlParameter { ParameterName = "pageSize", Value = pageSize };

            return context.Database.SqlQuery<SMSInOutBoxDetail>("dbo.uspSMSInOutBoxDetails_GetSimcardBatcthForDelivery @smsInOutBoxId, @pageIndex, @pageSize", smsInOutBoxIdPram, pageIndexPram, pageSizePram);
        }

        /// <summary>
        /// Adds the 48-hour flag as a fourth positional bit argument to the paging call.
        /// </summary>
        public IEnumerable<SMSInOutBoxDetail> GetRpg5000BatcthForDelivery(int smsInOutBoxId, int pageIndex, int pageSize, bool _48HourseDeliveryReport = false)
        {
            var smsInOutBoxIdPram = new SqlParameter { ParameterName = "smsInOutBoxId", Value = smsInOutBoxId };
            var pageIndexPram = new SqlParameter { ParameterName = "pageIndex", Value = pageIndex };
            var pageSizePram = new SqlParameter { ParameterName = "pageSize", Value = pageSize };
            var is48HouresDeliveryReport = new SqlParameter
            {
                ParameterName = "is48HouresDeliveryReport",
                Value = _48HourseDeliveryReport
            };

            return context.Database.SqlQuery<SMSInOutBoxDetail>("dbo.uspSMSInOutBoxDetails_GetRpg5000BatcthForDelivery @smsInOutBoxId, @pageIndex, @pageSize, @is48HouresDeliveryReport", smsInOutBoxIdPram, pageIndexPram, pageSizePram, is48HouresDeliveryReport);
        }

        /// <summary>
        /// Sends id and delivery status pairs as dbo.udtBatchDelivery and returns the procedure's
        /// result output. It makes one attempt and lets exceptions propagate.
        /// </summary>
        public bool UpdateBatchDelivery(IEnumerable<BatchDeliveryModel> batchDeliveries)
        {
            var data = new DataTable();
            data.Columns.Add("Id", typeof(long));
            data.Columns.Add("DeliveryStatus", typeof(int));
            foreach (var batch in batchDeliveries)
            {
                data.Rows.Add(new object[] { batch.Id, batch.DeliveryStatus });
            }

            var dataPram = new SqlParameter { ParameterName = "deliveries", SqlDbType = SqlDbType.Structured, Value = data, TypeName = "dbo.udtBatchDelivery" };
            var result = new SqlParameter { ParameterName = "result", Value = false, Direction = ParameterDirection.Output };

            context.Database.ExecuteSqlCommand("dbo.uspSmsOutboxDetails_UpdateBatchDelivery @deliveries, @result out", dataPram, result);

            return (bool)result.Value;
        }
        /// <summary>
        /// Adds the service name and the 48-hour flag. In the command text they follow the table in
        /// the order is48Delivery, serviceName, and that is the order the procedure receives them.
        /// </summary>
        public bool UpdateBatchDelivery(IEnumerable<BatchDeliveryModel> batchDeliveries, string serviceName, bool is48DeliveryReport = false)
        {
            var data = new DataTable();
            data.Columns.Add("Id", typeof(long));
            data.Columns.Add("DeliveryStatus", typeof(int));
            foreach (var batch in batchDeliveries)
            {
                data.Rows.Add(new object[] { batch.Id, batch.DeliveryStatus });
            }

            var dataPram = new SqlParameter { ParameterName = "deliveries", SqlDbType = SqlDbType.Structured, Value = data, TypeName = "dbo.udtBatchDelivery" };
            var serviceNamePram = new SqlParameter { ParameterName = "serviceName", Value = serviceName };
            var is48DeliveryPram = new SqlParameter { ParameterName = "is48Delivery", Value = is48DeliveryReport };
            var result = new SqlParameter { ParameterName = "result", Value = false, Direction = ParameterDirection.Output };

            context.Database.ExecuteSqlCommand("dbo.uspSmsOutboxDetails_UpdateBatchDelivery48Hour @deliveries, @is48Delivery, @serviceName, @result out",
                dataPram, is48DeliveryPram, serviceNamePram, result);

            return (bool)result.Value;
        }

        int _retry = 0;
        int _maxRetry = 15;
        /// <summary>
        /// The retry counter is an instance field that a success resets, so every call gets up to
        /// 15 attempts.
        /// </summary>
        public bool UpdateBatchDeliveryNew(IEnumerable<BatchDeliveryModel> batchDeliveries, bool is48HourDelivery = false)
        {
            _retry++;
            try
            {
                // The table is rebuilt from batchDeliveries on every attempt, so a lazily
                // evaluated sequence is enumerated once per attempt.
                var data = new DataTable();
                data.Columns.Add("Id", typeof(long));
                data.Columns.Add("DeliveryStatus", typeof(int));
                foreach (var batch in batchDeliveries)
                {
                    data.Rows.Add(new object[] { batch.Id, batch.DeliveryStatus });
                }

                var dataPram = new SqlParameter { ParameterName = "deliveries", SqlDbType = SqlDbType.Structured, Value = data, TypeName = "dbo.udtBatchDelivery" };
                var is48HourDeliveryPram = new SqlParameter { ParameterName = "is48HourDelivery", Value = is48HourDelivery };
                var result = new SqlParameter { ParameterName = "result", Value = false, Direction = ParameterDirection.Output };

                context.Database.ExecuteSqlCommand("dbo.uspSmsOutboxDetails_UpdateBatchDelivery_New @deliveries, @is48HourDelivery, @result out", dataPram,
                    is48HourDeliveryPram,
                    result);

                _retry = 0;
                return (bool)result.Value;
            }
            catch (Exception)
            {
                // A recursive retry runs after a 2-second pause and its result is returned; false
                // once the retries are spent.
                if (_retry < _maxRetry)
                {
                    Thread.Sleep(2000);
                    return UpdateBatchDeliveryNew(batchDeliveries, is48HourDelivery);
                }
                return false;
            }
        }

        /// <summary>
        /// Hands the inbox id to the procedure that updates delivery after a send error; nothing is
        /// returned.
        /// </summary>
        public void UpdateDeliveryRpg5000ForErrorInSend(int smsInOutBoxId)
        {
            var smsInOutBoxIdPram = new SqlParameter { ParameterName = "smsInOutBoxId", Value = smsInOutBoxId };

            context.Database.ExecuteSqlCommand("dbo.uspSMSInOutBoxDetails_UpdateDeliveryRpg5000ForErrorInSend @smsInOutBoxId", smsInOutBoxIdPram);
        }

        /// <summary>
        /// Reads the detail id that the procedure writes to a BigInt output; the cast to long
        /// expects the procedure to set it.
        /// </summary>
        public long GetIdByWebServiceOutboxDetailId(long webServiceOutboxDetailId)
        {
            var webServiceOutboxDetailIdPram = new SqlParameter
            {
                SqlDbType = SqlDbType.BigInt,
                ParameterName = "webServiceOutboxDetailId",
                Value = webServiceOutboxDetailId
            };

            var smsOutboxDetailIdPram = new SqlParameter
            {
                SqlDbType = SqlDbType.BigInt,
                ParameterName = "smsOutboxDetailId",
                Value = 0,
                Direction = ParameterDirection.Output
            };

            context.Database.ExecuteSqlCommand("dbo.uspSmsOutboxDetails_GetIdByWebServiceOutboxDetailId @webServiceOutboxDetailId, @smsOutboxDetailId out", webServiceOutboxDetailIdPram, smsOutboxDetailIdPram);

            return (long)smsOutboxDetailIdPram.Value;
        }

        /// <summary>
        /// The initial Value 0 makes the output an int parameter, which the cast to int reads.
        /// </summary>
        public int GetParentIdBySmsOutboxDetailId(long smsOutboxDetailId)
        {
            var smsOutboxDetailIdPram = new SqlParameter
            {               
                ParameterName = "smsOutboxDetailId",
                Value = smsOutboxDetailId
            };

            var parentIdPram = new SqlParameter
            {
                ParameterName = "smsInOutBoxId",
                Value = 0,
                Direction = ParameterDirection.Output
            };

            context.Database.ExecuteSqlCommand("dbo.uspSmsOutboxDetails_GetParentId @smsOutboxDetailId, @smsInOutBoxId out", smsOutboxDetailIdPram, parentIdPram);

            return (int)parentIdPram.Value;
        }

        /// <summary>
        /// One procedure call returns both values through output parameters; the declared Size
        /// limits sender to 50 characters.
        /// </summary>
        public (string senderNumber, int deliveryReport) GetSenderAndDeliveryBySmsOutboxDetailId(long smsOutboxDetailId)
        {
            var smsOutboxDetailIdPram = new SqlParameter
            {               
                ParameterName = "smsOutboxDetailId",
                Value = smsOutboxDetailId
            };

            var senderPram = new SqlParameter
            {
                ParameterName = "sender",
                Value = string.Empty,
                Size = 50,
                Direction = ParameterDirection.Output
            };

            var deliveryPram = new SqlParameter
            {
                ParameterName = "deliveryStatus",
                Value = 0,
                Direction = ParameterDirection.Output
            };

            context.Database.ExecuteSqlCommand("dbo.uspSmsOutboxDetails_GetSenderAndDeliveryStatus @smsOutboxDetailId, @sender out, @deliveryStatus out", smsOutboxDetailIdPram, senderPram, deliveryPram);

            return ((string)senderPram.Value, (int)deliveryPram.Value);
        }

        /// <summary>
        /// Writes a batch of per-detail ref ids and send statuses. The same rows go into two
        /// tables: one in the details-info shape for BulkInsertIntoDetialsInfo, which is tried
        /// first, and one in the dbo.udtbatchrefid shape for uspSmsOutboxDetails_UpdateBatchRefId,
        /// which is used only if the first write returns false.
        /// </summary>
        public bool UpdateBatchRefIds(IEnumerable<BatchRefIdModel> batchRefIds)
        {
            var data = new DataTable();
            data.Columns.Add("Id", typeof(long));
            data.Columns.Add("RefId", typeof(string));
            data.Columns.Add("SMSSendStatus", typeof(int));
             
            foreach (var batch in batchRefIds)
            {
                data.Rows.Add(new object[] { batch.Id, batch.RefId, batch.SMSSendStatus });
            }
            // batchRefIds is enumerated a second time here, so a lazy sequence is evaluated twice.
            DataTable tvp = new DataTable();
            tvp.Columns.Add("SMSDetailsId", typeof(long));
            tvp.Columns.Add("RefID", typeof(string));
            tvp.Columns.Add("Status", typeof(int));
            foreach (var batch in batchRefIds)
            {
                tvp.Rows.Add(new object[] { batch.Id, batch.RefId, batch.SMSSendStatus });
            }
            

            // true means the details-info procedure accepted the rows, so the method returns
            // without calling the update procedure.
            if (BulkInsertIntoDetialsInfo(tvp))
            {
                return true;
            }
            // The fallback makes one attempt, and its exceptions reach the caller.
            var dataPram = new SqlParameter { ParameterName = "refIds", SqlDbType = SqlDbType.Structured, Value = data, TypeName = "dbo.udtbatchrefid" };
            var result = new SqlParameter { ParameterName = "result", Value = false, Direction = ParameterDirection.Output };

            context.Database.ExecuteSqlCommand("dbo.uspSmsOutboxDetails_UpdateBatchRefId @refIds, @result out", dataPram, result);

            return (bool)result.Value;
        }

        public void UpdateDeliveryRpg5000ManyToManyForBlockList(EntityType entityType, int entityId)
        {
            var entityTypePram = new SqlParameter { ParameterName = "entityType", Value = entityType.GetValue() };
            var entityIdPram = new SqlParameter { ParameterName = "entityId", Value = entityId };

            context.Database.ExecuteSqlCommand("dbo.uspSMSInOutBoxDetails_UpdateDeliveryRpg5000LikeToLikeForBlockList @entityType, @entityId", entityTypePram, entityIdPram);
        }

        /// <summary>
        /// Returns the int that the procedure writes to result; the initial 0 makes the output an
        /// int.
        /// </summary>
        public int BulkUpdateSimcardResult(DataTable data)
        {
            var dataPram = new SqlParameter { ParameterName = "data", SqlDbType = SqlDbType.Structured, Value = data, TypeName = "dbo.MobileMessageRefIdTableType" };
            var result = new SqlParameter { ParameterName = "result", Value = 0, Direction = ParameterDirection.Output };

            context.Database.ExecuteSqlCommand("dbo.uspSMSInOutBoxDetails_BulkUpdateSimcradResult @data, @result out ", dataPram, result);


            return (int)result.Value;
        }

        /// <summary>
        /// Passes batchCount as count to the dynamic sending-list procedure and materializes the
        /// rows. A missing SIM-card provider and a null senderServiceName are both sent as SQL
        /// NULL, while the default empty senderServiceName is sent as given.
        /// </summary>
        public IEnumerable<SmsOutBoxDetailsSendingModel> GetSendingList(int batchCount, string smsRouteName, int? simCardSmsProvider, bool gradual , string senderServiceName = "")
        {
            var countPram = new SqlParameter
            {
                ParameterName = "count",
                Value = batchCount
            };
            var routeNamePram = new SqlParameter
            {
                ParameterName = "routeName",
                Value = smsRouteName
            };
            var simCardSmsProviderPram = new SqlParameter
            {
                ParameterName = "simCardSmsProvider",
                Value = simCardSmsProvider.HasValue ? (object)simCardSmsProvider.Value : DBNull.Value
            };
            var gradualPram = new SqlParameter
            {
                ParameterName = "gradual",
                Value = gradual
            };
            var senderServiceNamePram = new SqlParameter
            {
                ParameterName = "senderServiceName",
                Value = senderServiceName == null ? DBNull.Value : (object)senderServiceName
            };

            return context.Database.SqlQuery<SmsOutBoxDetailsSendingModel>(
                "dbo.uspSMSInOutBoxDetails_GetSendingList_dynamic @count, @routeName, @simCardSmsProvider, @gradual, @senderServiceName ",
                countPram, routeNamePram , simCardSmsProviderPram , gradualPram , senderServiceNamePram).ToList();
        }

        /// <summary>
        /// Voice counterpart of GetSendingList, taking only count and route name, with the rows
        /// materialized in the call.
        /// </summary>
        public IEnumerable<VoiceSmsOutBoxDetailsSendingModel> GetVoiceSendingList(int batchCount, string smsRouteName)
        {
            var countPram = new SqlParameter
            {
                ParameterName = "count",
                Value = batchCount
            };
            var routeNamePram = new SqlParameter
            {
                ParameterName = "routeName",
                Value = smsRouteName
            };

            return context.Database.SqlQuery<VoiceSmsOutBoxDetailsSendingModel>(
                "dbo.uspVoiceSMSInOutBoxDetails_GetSendingList @count, @routeName ",
                countPram, routeNamePram).ToList();
        }

        /// <summary>
        /// Sets SendStatus to -10 for the given ids, but only on rows with SendStatus 4 that still
        /// have no SendTime, no RefId, and Delivery -10. Returns the number of rows changed; for
        /// ids {3, 4, 5} where only row 4 meets every condition, the result is 1.
        /// </summary>
        public int BulkUpdateResetSendStatus(long[] detailIds)
        {
            var ids = string.Join(",", detailIds);

            var query = "update dbo.SMSInOutBoxDetails set SendStatus = -10 " +
                "Where ID in (" + ids + ") and (SendStatus = 4) and (SendTime is null) and (RefId is null) and (Delivery = -10)";

            return this.context.Database.ExecuteSqlCommand(query);
        }

        /// <summary>
        /// Adds the entity to the set only when its ID is 0; otherwise the context must already
        /// track it for its changes to be saved. SaveChanges writes every pending change on the
        /// shared context, not only this entity. Returns the affected-row count, or 0 after logging
        /// any error.
        /// </summary>
        public int SaveTest(SMSInOutBoxDetail entity)
        {
            int result = 0;

            try
            {
                if (entity.ID == 0)
                {
                    dbSet.Add(entity);
                }

                result = context.SaveChanges();
            }
            catch (System.Data.Entity.Validation.DbEntityValidationException ex)
            {
                // Gathers every failing property of every invalid entity into one log message.
                var errorOutput = new StringBuilder();
                foreach (var entry in ex.EntityValidationErrors)
                {
                    errorOutput.Append("Entity of type "
                            + entry.Entry.Entity.GetType() + " in state \""
                            + entry.Entry.State
                            + "\" has the following validation errors:");
                    foreach (var error in entry.ValidationErrors)
                    {
                        errorOutput.Append("- Property: \"" + error.PropertyName + "\", Error: \""
                                    + error.ErrorMessage + "\"");
                    }
                }
                QuickLog.Log("Save_Error", errorOutput.ToString(), "");
                return 0;
            }
            catch (System.Data.Entity.Infrastructure.DbUpdateException ex)
            {
                // Appends up to two levels of inner messages, because in EF6 a DbUpdateException
                // wraps an UpdateException, which in turn wraps the database exception.
                string errormessage = ex.Message;
                if (ex.InnerException != null)
                {
                    errormessage += ex.InnerException.Message;
                    if (ex.InnerException.InnerException != null)
                    {
                        errormessage += ex.InnerException.InnerException.Message;
                    }
                }
                QuickLog.Log("Save_Error", errormessage, "");
                return 0;
            }
            catch (Exception exp)
            {
                // Any other error logs its message together with the full inner exception text.
                QuickLog.Log("Save_Error", exp.Message + "_inner_" + exp.InnerException?.ToString(), "");
                return 0;
            }

            return result;
        }

        /// <summary>
        /// Moves Delivery from -1 to -10 on every detail with this ref id, across inboxes, unless
        /// HasDelivery48Hour is 1. In SQL a NULL HasDelivery48Hour fails the != 1 test, so such
        /// rows are not changed.
        /// </summary>
        public void ReUpdateDeliveryStatus(string refId)
        {

            var query = "update SMSInOutBoxDetails " +
              $"set Delivery = (-10) where RefId = @refId and HasDelivery48Hour !=1 and Delivery = -1";

            var refIdPram = new SqlParameter { ParameterName = "refId", Value = refId ?? string.Empty };

            context.Database.ExecuteSqlCommand(query, refIdPram);
        }
        /// <summary>
        /// Hands the ids as a dbo.BigIntArrayTableType table to
        /// uspSMSInOutBoxDetails_ResetDeliveryStatusToDefault.
        /// </summary>
        public void ReUpdateDeliveryStatus(long[] detailsId)
        {
            var data = new DataTable();
            data.Columns.Add("Id", typeof(long));
            foreach (var id in detailsId)
            {
                data.Rows.Add(new object[] { id });
            }

            var dataPram = new SqlParameter { ParameterName = "ids", Value = data, SqlDbType = SqlDbType.Structured, TypeName = "dbo.BigIntArrayTableType" };

            var result = context.Database.ExecuteSqlCommand("dbo.uspSMSInOutBoxDetails_ResetDeliveryStatusToDefault @ids ", dataPram);
        }

        /// <summary>
        /// Procedure-side paging over one inbox's details, run on enumeration.
        /// </summary>
        public IEnumerable<SMSInOutBoxDetail> GetCandooBatcthForDelivery(int smsInOutBoxId, int pageIndex, int pageSize)
        {
            var smsInOutBoxIdPram = new SqlParameter { ParameterName = "smsInOutBoxId", Value = smsInOutBoxId };
            var pageIndexPram = new SqlParameter { ParameterName = "pageIndex", Value = pageIndex };
            var pageSizePram = new SqlParameter { ParameterName = "pageSize", Value = pageSize };

            return context.Database.SqlQuery<SMSInOutBoxDetail>("dbo.uspSMSInOutBoxDetails_GetCandooBatcthForDelivery @smsInOutBoxId, @pageIndex, @pageSize", smsInOutBoxIdPram, pageIndexPram, pageSizePram);
        }

        /// <summary>
        /// Materialized with ToList, so the export procedure runs once, inside the call.
        /// </summary>
        public IEnumerable<SMSIOutBoxDetailsExportToExcelModel> GetAllSMSInOutBoxDetailsRecords(int smsInOutBoxId)
        {
            var smsInOutBoxIdPram = new SqlParameter { ParameterName = "smsInOutBoxId", Value = smsInOutBoxId };

            return context.Database.SqlQuery<SMSIOutBoxDetailsExportToExcelModel>("dbo.uspSMSInOutBoxDetails_ExportToExcel @smsInOutBoxId ", smsInOutBoxIdPram).ToList();
        }

        /// <summary>
        /// True only when more than ten details of the inbox have Delivery -10: ten rows give
        /// false, eleven give true. The count runs in SQL.
        /// </summary>
        public bool SmsInOutBoxDetailsInDeliveryReportingMode(int smsInOutBoxId)
        {
            return context.SMSInOutBoxDetails.Where(s => s.SMSInOutBox_ID == smsInOutBoxId && s.Delivery == -10).Count() > 10;
        }

        public int GetSmsInOutBoxIdByRabbitId(long rabbitId)
        {
            var rabbitIdPram = new SqlParameter
            {
                ParameterName = "id",
                Value = rabbitId
            };

            // Returns 0 when the procedure yields no row, since that is FirstOrDefault's default
            // for int.
            return context.Database.SqlQuery<int>("dbo.uspSMSInOutBox_GetByRabbitId @id ", rabbitIdPram).ToList().FirstOrDefault();
        }

        public IEnumerable<string> GetPMeliRefIdList(int smsInOutBoxId)
        {
            // Distinct ref ids of the inbox's details; if any row lacks a ref id, null is included
            // as one entry.
            return context.SMSInOutBoxDetails.AsNoTracking().Where(s => s.SMSInOutBox_ID == smsInOutBoxId).Select(s => s.RefId).Distinct().ToList();
        }

        public bool HasDontGetDeliveryReport(int smsinoutboxId)
        {
            // True when any detail of the inbox has Delivery -10; Any translates to an EXISTS
            // check.
            return context.SMSInOutBoxDetails.AsNoTracking().Where(s => s.SMSInOutBox_ID == smsinoutboxId).Any(s => s.Delivery == -10);
        }

        /// <summary>
        /// Resets the inbox's unsent details through the procedure and returns true when its
        /// resultCount output is above 0.
        /// </summary>
        public bool DoResetNotSendSmsInOutBoxDetails(int smsInOutBoxId)
        {
            // SqlParameter accepts the name with or without the leading @.
            var smsInOutBoxIdPram = new SqlParameter
            {
                ParameterName = "@smsinoutboxId",
                Value = smsInOutBoxId
            };

            var resultCount = new SqlParameter
            {
                ParameterName = "resultCount",
                Value = 0,
                Direction = ParameterDirection.Output
            };

            // DoNotEnsureTransaction stops Entity Framework from wrapping the command in a
            // transaction of its own, which ExecuteSqlCommand does by default.
            context.Database.ExecuteSqlCommand(System.Data.Entity.TransactionalBehavior.DoNotEnsureTransaction, "dbo.uspSMSInOutBoxDetails_ResetSendStatusManually @smsinoutboxId, @resultCount out ", smsInOutBoxIdPram, resultCount);

            return (int)resultCount.Value > 0;
        }

        public bool HasAnyDetailsNumber(int smsinoutboxId)
        {
            return context.SMSInOutBoxDetails.Any(s => s.SMSInOutBox_ID == smsinoutboxId);
        }

        /// <summary>
        /// Returns the total cost that the procedure computes from the three per-operator prices,
        /// or 0 when no row comes back. Unlike DoUpdateSmsCost, it makes one attempt and rethrows
        /// any exception.
        /// </summary>
        public decimal GetSmsTotalCost(int smsInOutBoxId, decimal mciCost, decimal mtnCost, decimal rightelCost)
        {
            try
            {
                _UpdateSmsCostRetryCount++;
                var smsInOutBoxIdPram = new SqlParameter
                {
                    ParameterName = "smsInOutBoxId",
                    Value = smsInOutBoxId
                };

                var mciCostPram = new SqlParameter
                {
                    ParameterName = "mciCost",
                    Value = mciCost,
                    SqlDbType = SqlDbType.Money
                };
                var mtnCostPram = new SqlParameter
                {
                    ParameterName = "mtnCost",
                    Value = mtnCost,
                    SqlDbType = SqlDbType.Money
                };
                var rightelCostPram = new SqlParameter
                {
                    ParameterName = "rightelCost",
                    Value = rightelCost,
                    SqlDbType = SqlDbType.Money
                };

                return context.Database.SqlQuery<decimal>("dbo.uspSMSInOutBox_GetSMSTotalCost @smsInOutBoxId, @mciCost, @mtnCost,@rightelCost ",
                    smsInOutBoxIdPram, mciCostPram, mtnCostPram, rightelCostPram).FirstOrDefault();
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Moves every -1 Delivery of the inbox back to -10.
        /// </summary>
        public void ResetDeliveryStatusToDefault(int smsInOutBoxId)
        {
            var smsInOutBoxIdPram = new SqlParameter
            {
                ParameterName = "@smsInOutBoxId",
                Value = smsInOutBoxId
            };

            var query = "update SMSInOutBoxDetails set Delivery = -10 where SMSInOutBox_ID = @smsInOutBoxId and Delivery = -1 ";

            context.Database.ExecuteSqlCommand(query, smsInOutBoxIdPram);
        }

        /// <summary>
        /// True when any inbox in Sending status with an ActionDateTime on the current local day
        /// still has a detail marked Sent with no RefId. Any query error gives false.
        /// </summary>
        public bool ExistSendingDetails()
        {
            try
            {
                // The day is the half-open range from today's midnight up to tomorrow's, so a time
                // exactly at tomorrow's midnight falls outside it.
                DateTime todayDate = DateTime.Now.Date;
                DateTime tommarowDate = DateTime.Now.AddDays(1).Date;
                return context.SMSInOutBoxes.Any(s => s.Status == SMSStatus.Sending && s.ActionDateTime >= todayDate &&
                                             s.ActionDateTime < tommarowDate &&
                                             s.SMSInOutBoxDetails.Any(d => d.SendStatus == SMSSendStatus.Sent && d.RefId == null));
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Raises the request timeout for the transfer calls above the HttpWebRequest default of
        /// 100 seconds.
        /// </summary>
        private class MyWebClient : WebClient
        {
            protected override WebRequest GetWebRequest(Uri uri)
            {
                WebRequest w = base.GetWebRequest(uri);
                // 600 * 1000 milliseconds is ten minutes. Timeout covers the synchronous
                // DownloadString calls used here.
                w.Timeout = 600 * 1000;
                return w;
            }
        }
    }
}
