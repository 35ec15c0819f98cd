/*
 * Writes provider send results back onto outbox detail rows and outbox records after a send, with
 * one method for each provider result shape. The group-send methods look up one outbox's detail
 * rows by the mobile numbers in the result and turn each result ID into a status. They bulk-write
 * RefID and Status through a DataTable, record the detail ids that posted successfully, and then
 * store the outbox's success count plus any partly sent count. On an exception they log, wait one
 * second and call themselves again while a per-provider counter field stays below _maxRetry; these
 * methods only ever increment those counters. The many-to-many methods take detail ids straight
 * from ManyToManySmsInfo and mark every listed outbox id as Sent.
 */
using SMSPanel.Common;
using SMSPanel.Common.Extensions;
using SMSPanel.Domain.Abstract;
using SMSPanel.Domain.Concrete;
using SMSPanel.Domain.Entities;
using SMSPanel.Domain.Enums;
using SMSPanel.Domain.Models;
using SMSPanel.Service.Abstract;
using SMSPanel.Service.Models;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;
using Slack.Services;

namespace SMSPanel.Service.Concrete
{
    public partial class SmsInOutBoxService : ISmsInOutBoxService
    {
        /// <summary>
        /// Applies one status and one RefId, both taken from the first PMeli result, to every
        /// detail id in smsInfo.Ids, then marks the batch's outbox ids as Sent. It has no try block
        /// or retry, so any exception goes to the caller.
        /// </summary>
        private void PMeliManyToManyUpdateResults(ManyToManySendResultModel sendResult, ref ManyToManySmsInfo smsInfo)
        {
            // The first result's ID is parsed as an int and decides the status for the whole
            // batch: for example, "4521" makes every id Success and "-3" makes every id Failed.
            var sendStatus = int.Parse(sendResult.PMeliResultModel.Select(s => s.ID).FirstOrDefault()) > 0 ? SMSSendStatus.Success : SMSSendStatus.Failed;
            var refId = sendResult.PMeliResultModel.FirstOrDefault().ID;
            var smsDetailsIds = smsInfo.Ids.ToList();
            _smsInOutBoxDetailRepository.BulkUpdate(refId, smsDetailsIds, sendStatus);
            _smsInOutBoxRepository.UpdateBatchStatus(smsInfo.SmsInOutBoxIds, SMSStatus.Sent, null);

        }
        /// <summary>
        /// Matches PMeli group results to detail rows of one outbox by mobile number and writes
        /// RefID and Status for each matched row. It records the successful ids and finally stores
        /// the success count plus partlySentCount on the outbox.
        /// </summary>
        private void PmeliUpdateResults(int smsInOutBoxId, GroupSendResultModel sendResult, ref SmsInfo smsInfo, int partlySentCount = 0)
        {
            var smsDetailsSuccessfullyPosted = new List<long>();

            var successCount = 0;
            // The counter goes up on every attempt, recursive retries included, and the retry
            // check below compares it with _maxRetry.
            PmeliUpdateResultCounter++;
            try
            {
                if (sendResult.PMeliResultModel != null)
                {


                    var numbers = sendResult.PMeliResultModel.Select((x) => x.Mobile).ToArray();

                    // Only detail rows of this outbox whose numbers appear in the results come
                    // back; results with no matching row are skipped in the loop.
                    var sms = _smsInOutBoxDetailRepository.GetSMSInOutBoxDetailIdByNumbers(smsInOutBoxId, numbers);

                    // dt.Rows.Add fills these three columns by position, so their order must match
                    // the order of the values passed there.
                    var dt = new DataTable();
                    dt.Columns.Add("SMSDetailsId", typeof(long));
                    dt.Columns.Add("RefID", typeof(string));
                    dt.Columns.Add("Status", typeof(int));

                    foreach (var item in sendResult.PMeliResultModel)
                    {
                        // FirstOrDefault takes one row for this mobile. Because the matched row is
                        // removed at the end of the block, a number that appears twice in the
                        // results maps to two different detail rows, and each row is updated at
                        // most once.
                        var query = sms.FirstOrDefault(x => x.Mobile == item.Mobile);
                        if (query != null)
                        {

                            var refId = item.ID;
                            // Any ID that parses to a long above zero counts as sent, for example
                            // "98765432" gives Success; "0" or a negative code such as "-5" gives
                            // Failed.
                            var status = refId.ToLong() > 0 ? SMSSendStatus.Success : SMSSendStatus.Failed;

                            if (status == SMSSendStatus.Success)
                            {
                                successCount++;
                                smsDetailsSuccessfullyPosted.Add(query.SmsOutboxDetailId);
                            }

                            dt.Rows.Add(query.SmsOutboxDetailId, refId, status.GetValue());


                            sms.Remove(query);
                        }
                    }

                    // One bulk write carries all matched rows, including the failed ones, so it
                    // runs after the loop has finished.
                    _smsInOutBoxDetailRepository.BulkUpdate_RefId(dt);

                    // An error while recording successful ids is swallowed here, so it can neither
                    // start a retry nor stop the count update below.
                    try
                    {
                        _smsInOutBoxDetailRepository.InsertSMSInOutBoxDetailsSuccessfullyPosted(smsDetailsSuccessfullyPosted.ToArray());
                    }
                    catch (Exception)
                    { }
                }
            }
            catch (Exception ex)
            {
                // While the counter is below _maxRetry, the call reports the stack trace to Slack
                // and logs it, pauses for one second and runs the whole update again with the same
                // inputs.
                if (PmeliUpdateResultCounter < _maxRetry)
                {
                    SlackNotification.SendMessageToSlack(string.Format("smsId : {0} and stTrace :{1}", smsInOutBoxId, ex.StackTrace), "smspanel");
                    QuickLog.Log("PmeliUpdateResults retry", ex.StackTrace, "");
                    Thread.Sleep(1000);
                    // The retry starts with fresh counters and writes its own success count, so
                    // this outer call returns without writing one.
                    PmeliUpdateResults(smsInOutBoxId, sendResult, ref smsInfo, partlySentCount);
                    return;
                }
                else
                {
                    // Once retries run out, the ids collected before the failure are still
                    // recorded. This insert sits outside any try, so if it throws, the exception
                    // leaves the method and the count update is skipped.
                    _smsInOutBoxDetailRepository.InsertSMSInOutBoxDetailsSuccessfullyPosted(smsDetailsSuccessfullyPosted.ToArray());
                    QuickLog.Log("PmeliUpdateResults error", ex.StackTrace, "");
                }
            }

            // Rows counted by an earlier partial send are added on top, for example 7 matched
            // successes plus partlySentCount 3 stores 10.
            successCount = successCount + partlySentCount;

            _smsInOutBoxRepository.UpdateOutBoxSent(smsInOutBoxId, successCount);

        }

        /// <summary>
        /// Runs the same steps as PmeliUpdateResults over CandooSendResult, using its own
        /// candooUpdateResultRetry counter, and its retry and error logs also include the exception
        /// message and the inner exception's message.
        /// </summary>
        private void CandooUpdateResults(int smsInOutBoxId, GroupSendResultModel sendResult, ref SmsInfo smsInfo, int partlySentCount = 0)
        {
            var smsDetailsSuccessfullyPosted = new List<long>();
            var successCount = 0;
            candooUpdateResultRetry++;
            try
            {
                if (sendResult.CandooSendResult != null)
                {

                    var numbers = sendResult.CandooSendResult.Select((x) => x.Mobile).ToArray();

                    var sms = _smsInOutBoxDetailRepository.GetSMSInOutBoxDetailIdByNumbers(smsInOutBoxId, numbers);

                    var dt = new DataTable();
                    dt.Columns.Add("SMSDetailsId", typeof(long));
                    dt.Columns.Add("RefID", typeof(string));
                    dt.Columns.Add("Status", typeof(int));

                    foreach (var item in sendResult.CandooSendResult)
                    {
                        var query = sms.FirstOrDefault(x => x.Mobile == item.Mobile);
                        if (query != null)
                        {

                            var refId = item.ID;
                            // The success rule is the PMeli one: a RefID that parses to a long
                            // above zero is Success and any other non-empty value is Failed.
                            var status = refId.ToLong() > 0 ? SMSSendStatus.Success : SMSSendStatus.Failed;


                            if (status == SMSSendStatus.Success)
                            {
                                successCount++;
                                smsDetailsSuccessfullyPosted.Add(query.SmsOutboxDetailId);
                            }

                            dt.Rows.Add(query.SmsOutboxDetailId, refId, status.GetValue());


                            sms.Remove(query);
                        }
                    }

                    _smsInOutBoxDetailRepository.BulkUpdate_RefId(dt);

                    try
                    {
                        _smsInOutBoxDetailRepository.InsertSMSInOutBoxDetailsSuccessfullyPosted(smsDetailsSuccessfullyPosted.ToArray());
                    }
                    catch (Exception)
                    { }

                }
            }
            catch (Exception ex)
            {
                if (candooUpdateResultRetry < _maxRetry)
                {
                    SlackNotification.SendMessageToSlack(string.Format("smsId : {0} and stTrace :{1}", smsInOutBoxId, ex.StackTrace), "smspanel");
                    QuickLog.Log("CandooUpdateResults retry", "ErrMessag : " + ex.Message + " , innerEx: " + ex.InnerException?.Message + ", stkTrace:" + ex.StackTrace, "");
                    Thread.Sleep(1000);
                    // The recursive call writes its own success count, and the return keeps this
                    // call from writing a second one.
                    CandooUpdateResults(smsInOutBoxId, sendResult, ref smsInfo, partlySentCount);
                    return;
                }
                else
                {
                    // The final-failure path records the ids collected so far, outside any try,
                    // and then falls through to store the count.
                    _smsInOutBoxDetailRepository.InsertSMSInOutBoxDetailsSuccessfullyPosted(smsDetailsSuccessfullyPosted.ToArray());
                    QuickLog.Log("CandooUpdateResults error", "ErrMessag : " + ex.Message + " , innerEx: " + ex.InnerException?.Message + ", stkTrace:" + ex.StackTrace, "");

                }
            }

            successCount = successCount + partlySentCount;

            _smsInOutBoxRepository.UpdateOutBoxSent(smsInOutBoxId, successCount);

        }

        /// <summary>
        /// Handles ArianTell group results. It differs from the PMeli flow in three ways: a result
        /// updates every detail row with its mobile, status comes from the shape of the RefID
        /// rather than its numeric value, and no Slack message is sent on retry.
        /// </summary>
        private void ArianTellUpdateResults(int smsInOutBoxId, GroupSendResultModel sendResult, ref SmsInfo smsInfo, int partlySentCount = 0)
        {
            var successCount = 0;
            arianTellUpdateResultRetry++;
            try
            {
                if (sendResult.ArianTellSendResults != null)
                {
                    var numbers = sendResult.ArianTellSendResults.Select((x) => x.Mobile).ToArray();

                    var sms = _smsInOutBoxDetailRepository.GetSMSInOutBoxDetailIdByNumbers(smsInOutBoxId, numbers);

                    var smsDetailsSuccessfullyPosted = new List<long>();
                    var dt = new DataTable();
                    dt.Columns.Add("SMSDetailsId", typeof(long));
                    dt.Columns.Add("RefID", typeof(string));
                    dt.Columns.Add("Status", typeof(int));

                    foreach (var item in sendResult.ArianTellSendResults)
                    {
                        // All rows sharing this mobile are taken together, so one result updates
                        // each of them; successCount still grows by one per result, not per row.
                        var query = sms.Where(x => x.Mobile == item.Mobile).ToList();
                        if (query.Any())
                        {

                            var refId = item.ID;
                            // A null or empty ID gives WaitingToResult; an ID longer than four
                            // characters, or exactly "-8", gives Success; anything else is Failed,
                            // for example "1234567" is Success, "-8" is Success and "-12" is
                            // Failed.
                            var status = !string.IsNullOrEmpty(refId) ? refId.Length > 4 || refId.Equals("-8") ? SMSSendStatus.Success : SMSSendStatus.Failed : SMSSendStatus.WaitingToResult;

                            if (status == SMSSendStatus.Success)
                            {
                                successCount++;
                                smsDetailsSuccessfullyPosted.AddRange(query.Select(s => s.SmsOutboxDetailId).ToList());
                            }

                            for (var i = 0; i < query.Count(); i++)
                                dt.Rows.Add(query[i].SmsOutboxDetailId, refId, status.GetValue());

                            // Removing the matched rows means a later result with the same mobile
                            // finds nothing and is skipped.
                            sms = sms.Except(query).ToList();
                        }
                    }

                    _smsInOutBoxDetailRepository.BulkUpdate_RefId(dt);

                    try
                    {
                        _smsInOutBoxDetailRepository.InsertSMSInOutBoxDetailsSuccessfullyPosted(smsDetailsSuccessfullyPosted.ToArray());
                    }
                    catch (Exception)
                    { }
                }
            }
            catch (Exception ex)
            {
                if (arianTellUpdateResultRetry < _maxRetry)
                {
                    QuickLog.Log("ArianTellUpdateResults retry", "ErrMessag : " + ex.Message + " , innerEx: " + ex.InnerException?.Message + ", stkTrace:" + ex.StackTrace, "");
                    Thread.Sleep(1000);
                    ArianTellUpdateResults(smsInOutBoxId, sendResult, ref smsInfo, partlySentCount);
                    return;
                }
                // The list of successful ids lives inside the try, so after the last retry fails
                // only a log entry is written before the count update.
                QuickLog.Log("ArianTellUpdateResults error", "ErrMessag : " + ex.Message + " , innerEx: " + ex.InnerException?.Message + ", stkTrace:" + ex.StackTrace, "");
            }

            successCount = successCount + partlySentCount;

            _smsInOutBoxRepository.UpdateOutBoxSent(smsInOutBoxId, successCount);

        }

        /// <summary>
        /// Armaghan flow matching ArianTellUpdateResults, except "-111" is the short code taken as
        /// success. It shares the retry counter arianTellUpdateResultRetry.
        /// </summary>
        private void ArmaghanUpdateResults(int smsInOutBoxId, GroupSendResultModel sendResult, ref SmsInfo smsInfo, int partlySentCount = 0)
        {
            var successCount = 0;
            arianTellUpdateResultRetry++;
            try
            {
                if (sendResult.ArmaghanSendResults != null)
                {
                    var numbers = sendResult.ArmaghanSendResults.Select((x) => x.Mobile).ToArray();

                    var sms = _smsInOutBoxDetailRepository.GetSMSInOutBoxDetailIdByNumbers(smsInOutBoxId, numbers);

                    var smsDetailsSuccessfullyPosted = new List<long>();
                    var dt = new DataTable();
                    dt.Columns.Add("SMSDetailsId", typeof(long));
                    dt.Columns.Add("RefID", typeof(string));
                    dt.Columns.Add("Status", typeof(int));

                    foreach (var item in sendResult.ArmaghanSendResults)
                    {
                        var query = sms.Where(x => x.Mobile == item.Mobile).ToList();
                        if (query.Any())
                        {

                            var refId = item.ID;
                            // "-111" is compared as an exact string, so "111" or "-1110" falls to
                            // the length rule: "-1110" is five characters long and counts as
                            // Success, while "111" is Failed.
                            var status = !string.IsNullOrEmpty(refId) ? refId.Length > 4 || refId.Equals("-111") ? SMSSendStatus.Success : SMSSendStatus.Failed : SMSSendStatus.WaitingToResult;

                            if (status == SMSSendStatus.Success)
                            {
                                successCount++;
                                smsDetailsSuccessfullyPosted.AddRange(query.Select(s => s.SmsOutboxDetailId).ToList());
                            }

                            for (var i = 0; i < query.Count(); i++)
                                dt.Rows.Add(query[i].SmsOutboxDetailId, refId, status.GetValue());

                            sms = sms.Except(query).ToList();
                        }
                    }

                    // Armaghan rows are written in the same single bulk call after the loop,
                    // exactly as in the ArianTell flow.
                    _smsInOutBoxDetailRepository.BulkUpdate_RefId(dt);

                    try
                    {
                        _smsInOutBoxDetailRepository.InsertSMSInOutBoxDetailsSuccessfullyPosted(smsDetailsSuccessfullyPosted.ToArray());
                    }
                    catch (Exception)
                    { }
                }
            }
            catch (Exception ex)
            {
                // The retry check reads arianTellUpdateResultRetry, the counter shared with
                // ArianTellUpdateResults.
                if (arianTellUpdateResultRetry < _maxRetry)
                {
                    QuickLog.Log("ArmaghanUpdateResults retry", "ErrMessag : " + ex.Message + " , innerEx: " + ex.InnerException?.Message + ", stkTrace:" + ex.StackTrace, "");
                    Thread.Sleep(1000);
                    ArmaghanUpdateResults(smsInOutBoxId, sendResult, ref smsInfo, partlySentCount);
                    return;
                }
                QuickLog.Log("ArmaghanUpdateResults error", "ErrMessag : " + ex.Message + " , innerEx: " + ex.InnerException?.Message + ", stkTrace:" + ex.StackTrace, "");
            }

            successCount = successCount + partlySentCount;

            _smsInOutBoxRepository.UpdateOutBoxSent(smsInOutBoxId, successCount);

        }

        /// <summary>
        /// Writes Armaghan many-to-many results for each mobile in smsInfo.MobileNumbers, using the
        /// detail id at the same position in smsInfo.Ids. It then marks every outbox id as Sent;
        /// there is no retry.
        /// </summary>
        private void ArmaghanManyToManyUpdateResults(ManyToManySendResultModel sendResult, ref ManyToManySmsInfo smsInfo)
        {
            try
            {
                var batchModel = new List<BatchRefIdModel>();

                foreach (var number in smsInfo.MobileNumbers)
                {
                    var mobile = number;

                    // Array.IndexOf returns the first position of the number, so the id taken is
                    // the one paired with that number's first occurrence in MobileNumbers.
                    var indexPosition = Array.IndexOf(smsInfo.MobileNumbers, mobile);
                    if (indexPosition != -1)
                    {
                        // Ids is read at the same index as MobileNumbers, so the two arrays must
                        // be parallel and at least equally long.
                        var id = smsInfo.Ids[indexPosition];
                        // The result lookup uses ArmaghansendResults, matched by mobile; a number
                        // with no result is written below as Failed with an empty RefId.
                        var query = sendResult.ArmaghansendResults.FirstOrDefault(f => f.Mobile == mobile);
                        if (query != null)
                        {
                            var refId = query.ID;
                            // This uses the same rule as ArmaghanUpdateResults: empty gives
                            // WaitingToResult, and length above four or exactly "-111" gives
                            // Success.
                            var sendStatus = !string.IsNullOrEmpty(refId) ? refId.Length > 4 || refId.Equals("-111") ? SMSSendStatus.Success : SMSSendStatus.Failed : SMSSendStatus.WaitingToResult;

                            if (sendStatus == SMSSendStatus.Success)
                            {
                                try
                                {
                                    // Each successful id is recorded on its own, and a failed
                                    // insert is swallowed so the remaining numbers still get
                                    // processed.
                                    _smsInOutBoxDetailRepository.InsertSMSInOutBoxDetailsSuccessfullyPosted(new long[] { id });
                                }
                                catch (Exception)
                                { }
                            }

                            batchModel.Add(new BatchRefIdModel() { Id = id, RefId = refId, SMSSendStatus = (int)sendStatus });
                        }
                        else
                        {
                            batchModel.Add(new BatchRefIdModel() { Id = id, RefId = "", SMSSendStatus = (int)SMSSendStatus.Failed });
                        }

                    }

                }
                // All RefIds are written in one call after the loop, and the batch is marked Sent
                // only after that call succeeds.
                _smsInOutBoxDetailRepository.UpdateBatchRefIds(batchModel);
                _smsInOutBoxRepository.UpdateBatchStatus(smsInfo.SmsInOutBoxIds, SMSStatus.Sent, null);


            }
            catch (Exception ex)
            {
                // Any exception ends the method after this log line, so neither the RefIds nor the
                // Sent status are written if the failure comes before those calls.
                QuickLog.Log("ArmaghanManyToManyUpdateResults error", ex.Message, "");
            }
        }


        /// <summary>
        /// Follows the ArianTell flow over FanapSendResults, using its own fanapUpdateResultRetry
        /// counter.
        /// </summary>
        private void FanapUpdateResults(int smsInOutBoxId, GroupSendResultModel sendResult, ref SmsInfo smsInfo, int partlySentCount = 0)
        {
            var successCount = 0;
            fanapUpdateResultRetry++;
            try
            {
                if (sendResult.FanapSendResults != null)
                {
                    var numbers = sendResult.FanapSendResults.Select((x) => x.Mobile).ToArray();

                    var sms = _smsInOutBoxDetailRepository.GetSMSInOutBoxDetailIdByNumbers(smsInOutBoxId, numbers);

                    var smsDetailsSuccessfullyPosted = new List<long>();
                    var dt = new DataTable();
                    dt.Columns.Add("SMSDetailsId", typeof(long));
                    dt.Columns.Add("RefID", typeof(string));
                    dt.Columns.Add("Status", typeof(int));

                    foreach (var item in sendResult.FanapSendResults)
                    {
                        var query = sms.Where(x => x.Mobile == item.Mobile).ToList();
                        if (query.Any())
                        {

                            var refId = item.ID;
                            // Fanap has no special success code: only an ID longer than four
                            // characters is Success, so "-8" or "-111" counts as Failed here, and
                            // an empty ID stays WaitingToResult.
                            var status = !string.IsNullOrEmpty(refId) ? refId.Length > 4 ? SMSSendStatus.Success : SMSSendStatus.Failed : SMSSendStatus.WaitingToResult;

                            if (status == SMSSendStatus.Success)
                            {
                                successCount++;
                                smsDetailsSuccessfullyPosted.AddRange(query.Select(s => s.SmsOutboxDetailId).ToList());
                            }

                            for (var i = 0; i < query.Count(); i++)
                                dt.Rows.Add(query[i].SmsOutboxDetailId, refId, status.GetValue());

                            sms = sms.Except(query).ToList();
                        }
                    }

                    _smsInOutBoxDetailRepository.BulkUpdate_RefId(dt);

                    try
                    {
                        _smsInOutBoxDetailRepository.InsertSMSInOutBoxDetailsSuccessfullyPosted(smsDetailsSuccessfullyPosted.ToArray());
                    }
                    catch (Exception)
                    { }
                }
            }
            catch (Exception ex)
            {
                // Retries pause one second and reuse the same inputs, and they stop once
                // fanapUpdateResultRetry reaches _maxRetry; after that, the count from
                // partlySentCount alone is still written.
                if (fanapUpdateResultRetry < _maxRetry)
                {
                    QuickLog.Log("fanapUpdateResults retry", "ErrMessag : " + ex.Message + " , innerEx: " + ex.InnerException?.Message + ", stkTrace:" + ex.StackTrace, "");
                    Thread.Sleep(1000);
                    FanapUpdateResults(smsInOutBoxId, sendResult, ref smsInfo, partlySentCount);
                    return;
                }
                QuickLog.Log("FanapUpdateResults error", "ErrMessag : " + ex.Message + " , innerEx: " + ex.InnerException?.Message + ", stkTrace:" + ex.StackTrace, "");
            }

            successCount = successCount + partlySentCount;

            _smsInOutBoxRepository.UpdateOutBoxSent(smsInOutBoxId, successCount);

        }




    }
}
