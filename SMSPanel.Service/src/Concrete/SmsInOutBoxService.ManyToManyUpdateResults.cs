/*
 * Records the results that SMS providers report for a send back into the detail and batch
 * repositories, and sends short notification messages through the simple-send path. Each update
 * method walks the message detail ids and pairs each one with a provider reference, either by list
 * position or by recipient mobile number. It turns that reference into an SMSSendStatus using
 * thresholds that differ per provider, writes all the rows in one bulk call and then marks the
 * batches as Sent. Ids judged successful are also passed to
 * InsertSMSInOutBoxDetailsSuccessfullyPosted. Several update methods retry themselves after a
 * 4-second pause while a per-method counter field stays below _maxRetry, logging each failing
 * attempt. The notification methods clean the text, append a fixed suffix and hand a QuickSmsInfo
 * to DoSimpleSendSms.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;
using SMSPanel.Common;
using SMSPanel.Common.Extensions;
using SMSPanel.Domain.Abstract;
using SMSPanel.Domain.Enums;
using SMSPanel.Domain.Helpers;
using SMSPanel.Domain.Models;
using SMSPanel.Service.Abstract;
using SMSPanel.Service.Models;
using SMSPanel.RPGWebService;

namespace SMSPanel.Service.Concrete
{
    public partial class SmsInOutBoxService : ISmsInOutBoxService
    {
        #region manytomany
        /// <summary>
        /// Switches on the batch's device provider to decide how results are matched to detail ids
        /// and how a reference becomes a status; a provider not listed marks the batches PostError
        /// instead. Any exception that escapes the switch lands in the outer catch, which sleeps
        /// and calls this method again with the same arguments while _SimCardManyToManyUpdateRetry
        /// is below _maxRetry. Because the counter is a field, each attempt, including the
        /// recursive ones, increments it once.
        /// </summary>
        private void SimCardManyToManyUpdateResults(ManyToManySendResultModel sendResult, ref ManyToManySmsInfo smsInfo)
        {
            try
            {
                // The count goes up before any work, so after a first failure the counter is
                // already 1 when the catch compares it with _maxRetry.
                _SimCardManyToManyUpdateRetry++;
                // These three columns are the table shape passed to BulkUpdate_RefId: the detail
                // id, the provider reference as text and the status as an int.
                var dt = new DataTable();
                dt.Columns.Add("SMSDetailsId", typeof(long));
                dt.Columns.Add("RefID", typeof(string));
                dt.Columns.Add("Status", typeof(int));
                // Holds the ids judged Success so they can be recorded in one call after the
                // detail rows are written.
                var successResults = new List<long>();
                switch (smsInfo.EntitySimCardDeviceSender)
                {
                    case SimCardSmsProvider.HiraGsmDevice:
                    case SimCardSmsProvider.CsharpDevice:
                        // For these two providers the i-th result belongs to the i-th id in
                        // smsInfo.Ids. A result list shorter than Ids throws inside the loop and
                        // sends control to the outer retry.
                        var index = 0;
                        foreach (var id in smsInfo.Ids)
                        {
                            var refId = sendResult.SimCardSendResult.ManyToManyResult[index].ID;
                            // Any reference above zero counts as accepted: "57" gives Success,
                            // while "0" or "-3" gives NotSend.
                            var status = refId.ToLong() > 0 ? SMSSendStatus.Success : SMSSendStatus.NotSend;
                            if (status == SMSSendStatus.Success)
                            {
                                successResults.Add(id);
                            }
                            dt.Rows.Add(id, refId, status);
                            index++;
                        }
                        // The detail rows are written before the batch status. If this call
                        // throws, the outer catch takes over and the batches are not marked Sent
                        // on that attempt.
                        _smsInOutBoxDetailRepository.BulkUpdate_RefId(dt);
                        // A failure while recording the successful ids is swallowed, so it neither
                        // stops the batch from being marked Sent nor starts a retry.
                        try
                        {
                            _smsInOutBoxDetailRepository.InsertSMSInOutBoxDetailsSuccessfullyPosted(
                                successResults.ToArray());
                        }
                        catch (Exception)
                        {
                        }
                        _smsInOutBoxRepository.UpdateBatchStatus(smsInfo.SmsInOutBoxIds, SMSStatus.Sent);
                        break;

                    // Results are looked up by recipient mobile, so their order does not matter. A
                    // mobile with no matching result adds no row, and its detail keeps its
                    // previous values.
                    case SimCardSmsProvider.Spectrum:
                        foreach (var mobile in smsInfo.MobileNumbers)
                        {
                            // The position of the mobile in MobileNumbers is also the position of
                            // its detail id in Ids, which is how the id is found.
                            var index2 = Array.IndexOf(smsInfo.MobileNumbers, mobile);
                            if (index2 != -1)
                            {
                                var id = smsInfo.Ids[index2];
                                var sendresultmodel = sendResult.SimCardSendResult.ManyToManyResult.FirstOrDefault(x => x.Mobile == mobile);
                                if (sendresultmodel != null)
                                {
                                    var refId = sendresultmodel.ID;
                                    // This provider needs a reference of at least 1000 to count as
                                    // success: "999" gives NotSend and "1000" gives Success.
                                    var status = refId.ToLong() < 1000 ? SMSSendStatus.NotSend : SMSSendStatus.Success;
                                    if (status == SMSSendStatus.Success)
                                    {
                                        successResults.Add(id);
                                    }
                                    dt.Rows.Add(id, refId, status);
                                }
                            }
                        }
                        _smsInOutBoxDetailRepository.BulkUpdate_RefId(dt);
                        try
                        {
                            _smsInOutBoxDetailRepository.InsertSMSInOutBoxDetailsSuccessfullyPosted(
                                successResults.ToArray());
                        }
                        catch (Exception)
                        {
                        }
                        _smsInOutBoxRepository.UpdateBatchStatus(smsInfo.SmsInOutBoxIds, SMSStatus.Sent);
                        break;

                    // Matching is by mobile as in the case above. Here each success is recorded
                    // one id at a time inside the loop, and the statuses go to UpdateBatchRefIds
                    // as BatchRefIdModel entries rather than as a DataTable.
                    case SimCardSmsProvider.HodHod:
                        var batchData = new List<BatchRefIdModel>();
                        foreach (var mobile in smsInfo.MobileNumbers)
                        {
                            var index2 = Array.IndexOf(smsInfo.MobileNumbers, mobile);
                            if (index2 != -1)
                            {
                                var id = smsInfo.Ids[index2];
                                var resultmodel =
                                    sendResult.SimCardSendResult.ManyToManyResult.FirstOrDefault(x =>
                                        x.Mobile == mobile);
                                if (resultmodel != null)
                                {
                                    var refId = resultmodel.ID;
                                    // Both 0 and 1 count as NotSend here; "2" is the smallest
                                    // reference that gives Success.
                                    var status = refId.ToLong() > 1 ? SMSSendStatus.Success : SMSSendStatus.NotSend;
                                    if (status == SMSSendStatus.Success)
                                    {
                                        try
                                        {
                                            _smsInOutBoxDetailRepository.InsertSMSInOutBoxDetailsSuccessfullyPosted(
                                                new[] { id });
                                        }
                                        catch (Exception)
                                        {
                                        }
                                    }
                                    // Every matched mobile adds an entry, whether it succeeded or
                                    // not, so the batch update also carries the NotSend rows.
                                    batchData.Add(new BatchRefIdModel() { Id = id, RefId = refId, SMSSendStatus = (int)status });
                                }
                            }
                        }
                        _smsInOutBoxDetailRepository.UpdateBatchRefIds(batchData);
                        _smsInOutBoxRepository.UpdateBatchStatus(smsInfo.SmsInOutBoxIds, SMSStatus.Sent);
                        break;

                    case SimCardSmsProvider.ArianTell:
                        _ArianTellManyToManyUpdateRetry++;
                        var batchData2 = new List<BatchRefIdModel>();
                        foreach (var mobile in smsInfo.MobileNumbers)
                        {
                            var index2 = Array.IndexOf(smsInfo.MobileNumbers, mobile);
                            if (index2 != -1)
                            {
                                var id = smsInfo.Ids[index2];
                                var resultmodel =
                                    sendResult.SimCardSendResult.ManyToManyResult.FirstOrDefault(f => f.Mobile == mobile);
                                if (resultmodel != null)
                                {
                                    var refId = resultmodel.ID;
                                    // There are three outcomes: a null or empty reference gives
                                    // PostProbability, a positive number or the literal "-8" gives
                                    // Success, and anything else, such as "0" or "-1", gives
                                    // NotSend.
                                    var status = !string.IsNullOrEmpty(refId)
                                        ? (refId.ToLong() > 0 || refId.Equals("-8") ? SMSSendStatus.Success : SMSSendStatus.NotSend)
                                        : SMSSendStatus.PostProbability;
                                    if (status == SMSSendStatus.Success)
                                    {
                                        try
                                        {
                                            _smsInOutBoxDetailRepository.InsertSMSInOutBoxDetailsSuccessfullyPosted(
                                                new[] { id });
                                        }
                                        catch (Exception)
                                        {
                                        }
                                    }
                                    batchData2.Add(new BatchRefIdModel() { Id = id, RefId = refId, SMSSendStatus = (int)status });
                                }
                                else
                                {
                                    // A mobile with no result still gets an entry here, written as
                                    // NotSend with an empty reference. Every detail id found in
                                    // MobileNumbers therefore receives a status.
                                    batchData2.Add(new BatchRefIdModel()
                                    {
                                        Id = id,
                                        RefId = "",
                                        SMSSendStatus = (int)SMSSendStatus.NotSend
                                    });
                                }
                            }
                        }
                        _smsInOutBoxDetailRepository.UpdateBatchRefIds(batchData2);
                        _smsInOutBoxRepository.UpdateBatchStatus(smsInfo.SmsInOutBoxIds, SMSStatus.Sent);
                        break;

                    // One reference is taken for the whole batch: the first result's ID and its
                    // status are applied to every detail id in a single BulkUpdate call.
                    case SimCardSmsProvider.PMeli:
                        try
                        {
                            // A first ID that is not numeric, or an empty list, gives NotSend.
                            // The local catch only logs, so this case never reaches the outer
                            // retry.
                            var status = sendResult.SimCardSendResult.ManyToManyResult.Select(s => s.ID).FirstOrDefault().ToLong() > 0
                                ? SMSSendStatus.Success
                                : SMSSendStatus.NotSend;
                            // The null-conditional keeps an empty result list from throwing at
                            // this point and yields a null reference instead.
                            var refId = sendResult.SimCardSendResult.ManyToManyResult.FirstOrDefault()?.ID;
                            var ids = smsInfo.Ids.ToList();
                            _smsInOutBoxDetailRepository.BulkUpdate(refId, ids, status);
                            _smsInOutBoxRepository.UpdateBatchStatus(smsInfo.SmsInOutBoxIds, SMSStatus.Sent);
                        }
                        catch (Exception ex)
                        {
                            QuickLog.Log("Update pmeli SimcardResutlEX",
                                ex.StackTrace.ToString() + " , refid is " +
                                sendResult.SimCardSendResult.ManyToManyResult.FirstOrDefault().ID, "");
                        }
                        break;

                    // Matching is by mobile as above. Success needs a reference of at least 1, so
                    // "1" gives Success and "0" gives NotSend; the separate method that follows
                    // this one needs at least 2.
                    case SimCardSmsProvider.Candoo:
                        var batchData3 = new List<BatchRefIdModel>();
                        foreach (var mobile in smsInfo.MobileNumbers)
                        {
                            var index2 = Array.IndexOf(smsInfo.MobileNumbers, mobile);
                            if (index2 != -1)
                            {
                                var id = smsInfo.Ids[index2];
                                var resultmodel =
                                    sendResult.SimCardSendResult.ManyToManyResult.FirstOrDefault(
                                        x => x.Mobile == mobile);
                                if (resultmodel != null)
                                {
                                    var refId = resultmodel.ID;
                                    var status = refId.ToLong() < 1 ? SMSSendStatus.NotSend : SMSSendStatus.Success;
                                    if (status == SMSSendStatus.Success)
                                    {
                                        try
                                        {
                                            _smsInOutBoxDetailRepository.InsertSMSInOutBoxDetailsSuccessfullyPosted(
                                                new[] { id });
                                        }
                                        catch (Exception)
                                        {
                                        }
                                    }
                                    batchData3.Add(new BatchRefIdModel() { Id = id, RefId = refId, SMSSendStatus = (int)status });
                                }
                            }
                        }
                        _smsInOutBoxDetailRepository.UpdateBatchRefIds(batchData3);
                        _smsInOutBoxRepository.UpdateBatchStatus(smsInfo.SmsInOutBoxIds, SMSStatus.Sent);
                        break;

                    // No detail rows are updated for other providers; their batches go straight to
                    // PostError with a fixed description.
                    default:
                        _smsInOutBoxRepository.UpdateBatchStatus(smsInfo.SmsInOutBoxIds, SMSStatus.PostError, "2-Sms Provider Error");
                        break;
                }
            }
            catch (Exception ex)
            {
                // The recursive call runs before the log line, so nested failures log innermost
                // first and every failing attempt writes its own entry. Once the counter reaches
                // _maxRetry, the error is only logged.
                if (_SimCardManyToManyUpdateRetry < _maxRetry)
                {
                    Thread.Sleep(4000);
                    SimCardManyToManyUpdateResults(sendResult, ref smsInfo);
                }
                QuickLog.Log("SimCardManyToManyUpdateResults error", ex.Message, "");
            }
        }

        /// <summary>
        /// Updates a many-to-many batch from the CandooSendResult list and matches each detail id
        /// to a result by mobile number. A mobile with no result is still written, as NotSend with
        /// reference "-1", rather than skipped. On any exception the method retries itself after 4
        /// seconds while its own counter is below _maxRetry.
        /// </summary>
        private void CandooManyToManyUpdateResults(ManyToManySendResultModel sendResult, ref ManyToManySmsInfo smsInfo)
        {
            try
            {
                _CandooManyToManyUpdateRetry++;
                var batchData = new List<BatchRefIdModel>();
                foreach (var mobile in smsInfo.MobileNumbers)
                {
                    var index = Array.IndexOf(smsInfo.MobileNumbers, mobile);
                    if (index != -1)
                    {
                        var id = smsInfo.Ids[index];
                        var resultmodel =
                            sendResult.CandooSendResult.FirstOrDefault(
                                f => f.Mobile == mobile);
                        if (resultmodel != null)
                        {
                            var refId = resultmodel.ID;
                            // "1" gives NotSend and "2" gives Success; "0" and negative references
                            // are also NotSend.
                            var status = refId.ToLong() > 1 ? SMSSendStatus.Success : SMSSendStatus.NotSend;
                            if (status == SMSSendStatus.Success)
                            {
                                try
                                {
                                    _smsInOutBoxDetailRepository.InsertSMSInOutBoxDetailsSuccessfullyPosted(
                                        new[] { id });
                                }
                                catch (Exception)
                                {
                                }
                            }
                            batchData.Add(new BatchRefIdModel() { Id = id, RefId = refId, SMSSendStatus = (int)status });
                        }
                        else
                        {
                            batchData.Add(new BatchRefIdModel()
                            {
                                Id = id,
                                RefId = "-1",
                                SMSSendStatus = (int)SMSSendStatus.NotSend
                            });
                        }
                    }
                }
                _smsInOutBoxDetailRepository.UpdateBatchRefIds(batchData);
                _smsInOutBoxRepository.UpdateBatchStatus(smsInfo.SmsInOutBoxIds, SMSStatus.Sent);
            }
            catch (Exception ex)
            {
                if (_CandooManyToManyUpdateRetry < _maxRetry)
                {
                    Thread.Sleep(4000);
                    CandooManyToManyUpdateResults(sendResult, ref smsInfo);
                }
                QuickLog.Log("CandooManyToManyUpdateResults error", ex.Message, "");
            }
        }
        /// <summary>
        /// Follows the same matching, batch write and retry pattern as the method above but reads
        /// ArianTellsendResults. The status is judged by the length of the reference string rather
        /// than its numeric value.
        /// </summary>
        private void ArianTellManyToManyUpdateResults(ManyToManySendResultModel sendResult, ref ManyToManySmsInfo smsInfo)
        {
            try
            {
                _ArianTellManyToManyUpdateRetry++;
                var batchData = new List<BatchRefIdModel>();
                foreach (var mobile in smsInfo.MobileNumbers)
                {
                    var index = Array.IndexOf(smsInfo.MobileNumbers, mobile);
                    if (index != -1)
                    {
                        var id = smsInfo.Ids[index];
                        var resultmodel =
                            sendResult.ArianTellsendResults.FirstOrDefault(
                                f => f.Mobile == mobile);
                        if (resultmodel != null)
                        {
                            var refId = resultmodel.ID;
                            // "12345" (five characters) gives Success and "1234" gives NotSend.
                            // "-8" gives Success despite being short, and an empty reference gives
                            // PostProbability.
                            var status = !string.IsNullOrEmpty(refId)
                                ? (refId.Length > 4 || refId.Equals("-8") ? SMSSendStatus.Success : SMSSendStatus.NotSend)
                                : SMSSendStatus.PostProbability;
                            if (status == SMSSendStatus.Success)
                            {
                                try
                                {
                                    _smsInOutBoxDetailRepository.InsertSMSInOutBoxDetailsSuccessfullyPosted(
                                        new[] { id });
                                }
                                catch (Exception)
                                {
                                }
                            }
                            batchData.Add(new BatchRefIdModel() { Id = id, RefId = refId, SMSSendStatus = (int)status });
                        }
                        else
                        {
                            batchData.Add(new BatchRefIdModel()
                            {
                                Id = id,
                                RefId = "",
                                SMSSendStatus = (int)SMSSendStatus.NotSend
                            });
                        }
                    }
                }
                _smsInOutBoxDetailRepository.UpdateBatchRefIds(batchData);
                _smsInOutBoxRepository.UpdateBatchStatus(smsInfo.SmsInOutBoxIds, SMSStatus.Sent);
            }
            catch (Exception ex)
            {
                if (_ArianTellManyToManyUpdateRetry < _maxRetry)
                {
                    Thread.Sleep(4000);
                    ArianTellManyToManyUpdateResults(sendResult, ref smsInfo);
                }
                QuickLog.Log("ArianTellManyToManyUpdateResults error", ex.Message, "");
            }
        }
        /// <summary>
        /// Uses the same matching, batch write and retry steps, reading FanapSendResults. Success
        /// needs a reference longer than four characters, with no special case for "-8".
        /// </summary>
        private void FanapManyToManyUpdateResults(ManyToManySendResultModel sendResult, ref ManyToManySmsInfo smsInfo)
        {
            try
            {
                _FanapManyToManyUpdateRetry++;
                var batchData = new List<BatchRefIdModel>();
                foreach (var mobile in smsInfo.MobileNumbers)
                {
                    var index = Array.IndexOf(smsInfo.MobileNumbers, mobile);
                    if (index != -1)
                    {
                        var id = smsInfo.Ids[index];
                        var resultmodel =
                            sendResult.FanapSendResults.FirstOrDefault(
                                f => f.Mobile == mobile);
                        if (resultmodel != null)
                        {
                            var refId = resultmodel.ID;
                            // "98765" gives Success, "-8" gives NotSend because it has only two
                            // characters, and a null or empty reference gives PostProbability.
                            var status = !string.IsNullOrEmpty(refId)
                                ? (refId.Length > 4 ? SMSSendStatus.Success : SMSSendStatus.NotSend)
                                : SMSSendStatus.PostProbability;
                            if (status == SMSSendStatus.Success)
                            {
                                try
                                {
                                    _smsInOutBoxDetailRepository.InsertSMSInOutBoxDetailsSuccessfullyPosted(
                                        new[] { id });
                                }
                                catch (Exception)
                                {
                                }
                            }
                            batchData.Add(new BatchRefIdModel() { Id = id, RefId = refId, SMSSendStatus = (int)status });
                        }
                        else
                        {
                            batchData.Add(new BatchRefIdModel()
                            {
                                Id = id,
                                RefId = "",
                                SMSSendStatus = (int)SMSSendStatus.NotSend
                            });
                        }
                    }
                }
                _smsInOutBoxDetailRepository.UpdateBatchRefIds(batchData);
                _smsInOutBoxRepository.UpdateBatchStatus(smsInfo.SmsInOutBoxIds, SMSStatus.Sent);
            }
            catch (Exception ex)
            {
                if (_FanapManyToManyUpdateRetry < _maxRetry)
                {
                    Thread.Sleep(4000);
                    FanapManyToManyUpdateResults(sendResult, ref smsInfo);
                }
                QuickLog.Log("FanapManyToManyUpdateResults error", ex.Message, "");
            }
        }
        /// <summary>
        /// Updates one group send from the RefIds array, where the i-th reference belongs to the
        /// i-th detail id. It counts the successes and passes that count to UpdateOutBoxSent; for
        /// example, references "10", "0" and "11" give a count of 2. There is no catch, so a RefIds
        /// array shorter than Ids, or a repository failure other than the success insert, reaches
        /// the caller.
        /// </summary>
        private void Rpg5000UpdateResults(int smsInOutBoxId, GroupSendResultModel sendResult, ref SmsInfo smsInfo)
        {
            var index = 0;
            var successCnt = 0;
            var successResults = new List<long>();
            var dt = new DataTable();
            dt.Columns.Add("SMSDetailsId", typeof(long));
            dt.Columns.Add("RefID", typeof(string));
            dt.Columns.Add("Status", typeof(int));
            foreach (var id in smsInfo.Ids)
            {
                var refId = sendResult.Rpg5000SendSmsResponse.RefIds[index];
                var status = refId.ToLong() > 0 ? SMSSendStatus.Success : SMSSendStatus.NotSend;
                if (status == SMSSendStatus.Success)
                {
                    successCnt++;
                    successResults.Add(id);
                }
                dt.Rows.Add(id, refId, status);
                index++;
            }
            // The detail rows are written first. The success insert that follows has its failure
            // swallowed, so UpdateOutBoxSent still runs.
            _smsInOutBoxDetailRepository.BulkUpdate_RefId(dt);
            try
            {
                _smsInOutBoxDetailRepository.InsertSMSInOutBoxDetailsSuccessfullyPosted(successResults.ToArray());
            }
            catch (Exception)
            {
            }
            // Unlike the many-to-many methods, this writes a sent count for a single outbox id
            // instead of setting a batch status.
            _smsInOutBoxRepository.UpdateOutBoxSent(smsInOutBoxId, successCnt);
        }
        /// <summary>
        /// Reads positional references from the like-to-like response after casting it to
        /// RpgSendSmsResponse, so the i-th reference belongs to the i-th id. It does not record
        /// successful posts separately, and it marks every batch Sent whatever the individual
        /// statuses are. There is no catch or retry, so a failed cast, a short RefIds array or a
        /// repository error reaches the caller.
        /// </summary>
        private void Rpg5000ManyToManyUpdateResults(ManyToManySendResultModel sendResult, ref ManyToManySmsInfo smsInfo)
        {
            var index = 0;
            var dt = new DataTable();
            dt.Columns.Add("SMSDetailsId", typeof(long));
            dt.Columns.Add("RefID", typeof(string));
            dt.Columns.Add("Status", typeof(int));
            foreach (var id in smsInfo.Ids)
            {
                var refId =
                    ((RpgSendSmsResponse)sendResult.Rpg5000SendSmsLikeToLikeResponse)
                    .RefIds[index];
                var status = refId.ToLong() > 0 ? SMSSendStatus.Success : SMSSendStatus.NotSend;
                dt.Rows.Add(id, refId, status);
                index++;
            }
            _smsInOutBoxDetailRepository.BulkUpdate_RefId(dt);
            _smsInOutBoxRepository.UpdateBatchStatus(smsInfo.SmsInOutBoxIds, SMSStatus.Sent);
        }
        #endregion

        /// <summary>
        /// Applies a single messageId to all ids of a voice send. A null, empty or "-1" id means
        /// failure; any other value, "0" included, means Success. Successful ids are recorded
        /// first, then all details get the id and status, then the outbox sent count is written.
        /// The success insert is not wrapped on its own, so if it fails the later updates are
        /// skipped and only the log in the catch runs.
        /// </summary>
        private void ZarinCallUpdateResult(int smsInOutBoxId, string messageId, ref VoiceSMSInfo voiceSMSInfo)
        {
            try
            {
                var serviceMessageId = string.Empty;
                var isFailed = false;
                if (string.IsNullOrEmpty(messageId) || messageId.Equals("-1"))
                {
                    isFailed = true;
                }

                var status = isFailed ? SMSSendStatus.NotSend : SMSSendStatus.Success;
                if (status == SMSSendStatus.Success)
                {
                    _smsInOutBoxDetailRepository.InsertSMSInOutBoxDetailsSuccessfullyPosted(voiceSMSInfo.Ids);
                }

                serviceMessageId = messageId;
                _smsInOutBoxDetailRepository.BulkUpdate(serviceMessageId, voiceSMSInfo.Ids, status);
                // The sent count is the number of ids, or 0 when the status is NotSend.
                _smsInOutBoxRepository.UpdateOutBoxSent(smsInOutBoxId, isFailed ? 0 : voiceSMSInfo.Ids.Count());
            }
            catch (Exception ex)
            {
                // The log carries the inner exception message when one exists, plus the outbox id,
                // so the failed update can be traced to its record.
                QuickLog.Log("ZarinCallUpdateResult-Error",
                    string.Format("ErrMessage : {0} , InnerErr : {1} , smsId : {2}", ex.Message,
                        ex.InnerException?.Message, smsInOutBoxId), "");
            }
        }

        /// <summary>
        /// Marks a single group-send outbox record as NoBalance with the given description.
        /// </summary>
        private void UpdateNoCreditGroupSend(int id, string desc)
        {
            _smsInOutBoxRepository.UpdateStatus(id, SMSStatus.NoBalance, desc);
        }

        /// <summary>
        /// Picks the repository by entity type. Any type other than the two handled here is ignored
        /// without an error.
        /// </summary>
        private void UpdateNoCreditManyToManySend(EntityType entityType, int entityId, string desc)
        {
            if (entityType == EntityType.CorrespondingSend)
            {
                _correspondingSendRepository.UpdateStatus(entityId, SMSStatus.NoBalance, desc);
            }
            else if (entityType == EntityType.IntelligentSend)
            {
                _intelligentSendRepository.UpdateStatus(entityId, SMSStatus.NoBalance, desc);
            }
        }

        #region NotifySMSToUsers
        /// <summary>
        /// Sends one simple send from the user loaded by the fixed id, addressed to the numbers in
        /// Helper.SpecialUserMonitoring_Accmgrs joined with commas. The logging, RemoveOffWords and
        /// the suffix append all run before the try, so an exception there reaches the caller.
        /// AutoConfirmMessage is set on the loaded user before sending. Errors returned through the
        /// out parameter are not examined, and exceptions inside the try are only logged.
        /// </summary>
        public void SendSMSNotifyToAccountManagers(string content)
        {
            QuickLog.Log("SendSMSNotifyToAccountManagers IN", "messageBody:" + content, "");
            content = Helper.RemoveOffWords(content);

            content += "\nلغو11";

            try
            {
                var user = _userRepository.GetByID(2201);
                user.AutoConfirmMessage = true;
                var errors = "";
                var smsBatchInfo = new QuickSmsInfo
                {
                    User = user,
                    Ip = "",
                    Content = content,
                    Flash = false,
                    From = "100041658",
                    To = string.Join(",", Helper.SpecialUserMonitoring_Accmgrs),
                    HasInvalidWords = false,
                    DisableCheckSmsInvalidWords = true
                };
                DoSimpleSendSms(smsBatchInfo, SMSSendMethod.SimpleSend, out errors);
            }
            catch (Exception ex)
            {
                QuickLog.Log("SendSMSNotifyToAccountManagers Error", "ErrMsg : " + ex.Message, "");
            }
        }

        /// <summary>
        /// Follows the same steps as the method above, but the recipients come from
        /// Helper.SystemAdminPhoneNumbers.
        /// </summary>
        public void SendSMSNotifyToAdmins(string content)
        {
            QuickLog.Log("SendSMSNotifyToAdmins IN", "messageBody:" + content, "");
            content = Helper.RemoveOffWords(content);

            content += "\nلغو11";

            try
            {
                var user = _userRepository.GetByID(2201);
                user.AutoConfirmMessage = true;
                var errors = "";
                var smsBatchInfo = new QuickSmsInfo
                {
                    User = user,
                    Ip = "",
                    Content = content,
                    Flash = false,
                    From = "100041658",
                    To = string.Join(",", Helper.SystemAdminPhoneNumbers),
                    HasInvalidWords = false,
                    DisableCheckSmsInvalidWords = true
                };
                DoSimpleSendSms(smsBatchInfo, SMSSendMethod.SimpleSend, out errors);
            }
            catch (Exception ex)
            {
                QuickLog.Log("SendSMSNotifyToAdmins Error", "ErrMsg : " + ex.Message, "");
            }
        }

        /// <summary>
        /// Loads the user by the given id and sends to that user's aspnet_User.MobileAlias using
        /// the SendToCustomerGroup method. Unlike the two methods above, it leaves
        /// AutoConfirmMessage as stored on the user. Any exception while loading the user, building
        /// the message or sending it is only logged.
        /// </summary>
        public void SendSMSNotifyToUsersForIllegalAndCancellationMessages(int userId, string content)
        {
            QuickLog.Log("SendSMSNotifyToUsersForIllegalAndCancellationMessages IN",
                $"messageBody:{content} and UserId : {userId}", "");
            content = Helper.RemoveOffWords(content);

            content += "\nلغو11";

            try
            {
                var user = _userRepository.GetByID(userId);
                var errors = "";
                var smsBatchInfo = new QuickSmsInfo
                {
                    User = user,
                    Ip = "",
                    Content = content,
                    Flash = false,
                    From = "100041658",
                    To = user.aspnet_User.MobileAlias,
                    HasInvalidWords = false,
                    DisableCheckSmsInvalidWords = true
                };
                DoSimpleSendSms(smsBatchInfo, SMSSendMethod.SendToCustomerGroup, out errors);
            }
            catch (Exception ex)
            {
                QuickLog.Log("SendSMSNotifyToUsersForIllegalAndCancellationMessages Error", "ErrMsg : " + ex.Message,
                    "");
            }
        }
        #endregion
    }
}
