/*
 * Turns each SMS provider's send reply into stored per-message results. For each provider, a
 * method walks the reply alongside the outgoing detail ids and picks a send status per message or
 * per batch. It writes ref ids and statuses through the detail repository and records posted ids.
 * Group-send methods take one outbox id and an SmsInfo, and end with UpdateOutBoxSent and a count.
 * Many-to-many methods take a ManyToManySmsInfo and end by marking its outbox ids Sent. Most
 * methods match reply entries to ids by position, so the reply order must follow the order of
 * smsInfo.Ids.
 */
using SMSPanel.Common.Enums;
using SMSPanel.Common.Extensions;
using SMSPanel.Domain.Abstract;
using SMSPanel.Domain.Enums;
using SMSPanel.Domain.Models;
using SMSPanel.Service.Abstract;
using SMSPanel.Service.Models;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace SMSPanel.Service.Concrete
{
    public partial class SmsInOutBoxService : ISmsInOutBoxService
    {
        /// <summary>
        /// Picks the many-to-many result handler from smsInfo.SMSRoute. A route with no case in the
        /// switch writes nothing. Only the Rahyab handler receives the user, the entity type and
        /// the entity id, because its blacklist path refunds at the entity level.
        /// </summary>
        private void DoApplyManyToManySendSmsFeedbackResults(Domain.Models.User user, EntityType entityType, int entityId, ManyToManySendResultModel sendResult, ref ManyToManySmsInfo smsInfo)
        {
            // Logs when the first content is "lq" or the creator id equals 50516. This is logging
            // only and has no effect on which handler runs.
            if (smsInfo.Contents[0] == "lq" || smsInfo.EntityCreatorUserId == 50516)
            {
                SMSPanel.Common.QuickLog.Log("DoApplyManyToManySendSmsFeedbackResults In", $"entityId : {entityId}", "");
            }
            switch (smsInfo.SMSRoute)
            {
                case SMSRoutes.Rahyab1Voice:
                    RahyabManyToManyUpdateResults(user, entityType, entityId, sendResult, ref smsInfo);
                    break;
                case SMSRoutes.Magfa1:
                    MagfaManyToManyUpdateResults(sendResult, ref smsInfo);
                    break;
                case SMSRoutes.SLS1:
                case SMSRoutes.SLS2:
                    SlsManyToManyUpdateResults(sendResult, ref smsInfo);
                    break;
                case SMSRoutes.Asanak1:
                    AsanakManyToManyUpdateResults(sendResult, ref smsInfo);
                    break;
                case SMSRoutes.Simcard1:
                    SimCardManyToManyUpdateResults(sendResult, ref smsInfo);
                    break;
                case SMSRoutes.RPG5000:
                    Rpg5000ManyToManyUpdateResults(sendResult, ref smsInfo);
                    break;
                case SMSRoutes.Candoo1:
                case SMSRoutes.Candoo2:
                case SMSRoutes.Candoo3:
                case SMSRoutes.Candoo4:
                case SMSRoutes.Candoo5:
                case SMSRoutes.Candoo6:
                    CandooManyToManyUpdateResults(sendResult, ref smsInfo);
                    break;
                case SMSRoutes.ArianTell1:
                case SMSRoutes.ArianTell2:
                    ArianTellManyToManyUpdateResults(sendResult, ref smsInfo);
                    break;
                case SMSRoutes.PMeli1:
                case SMSRoutes.PMeli2:
                    PMeliManyToManyUpdateResults(sendResult, ref smsInfo);
                    break;
                case SMSRoutes.Fanap1:
                    FanapManyToManyUpdateResults(sendResult, ref smsInfo);
                    break;
                case SMSRoutes.Armaghan1:
                    ArmaghanManyToManyUpdateResults(sendResult, ref smsInfo);
                    break;
            }
        }
        /// <summary>
        /// Magfa group results. MagfaSendResult is read at the same position as each id in
        /// smsInfo.Ids, so a reply shorter than Ids throws inside the loop. A value of 1000 or more
        /// is Posted and its text becomes the ref id. Below 1000, the value 27 gives InvalidNumber
        /// and any other value gives Failed. Example: [4501234, 27, 5] gives Posted, InvalidNumber
        /// and Failed, with sentCount 1.
        /// </summary>
        private void MagfaUpdateResults(int smsInOutBoxId, GroupSendResultModel sendResult, ref SmsInfo smsInfo)
        {
            var i = 0;
            var sentCount = 0;
            var sentIds = new List<long>();
            var magfaResultTable = new DataTable();
            magfaResultTable.Columns.Add("SMSDetailsId", typeof(long));
            magfaResultTable.Columns.Add("RefID", typeof(string));
            magfaResultTable.Columns.Add("Status", typeof(int));

            foreach (var smsId in smsInfo.Ids)
            {
                var messageId = sendResult.MagfaSendResult[i].ToString();
                var status = SMSSendStatus.None;
                if (sendResult.MagfaSendResult[i] >= 1000)
                    status = SMSSendStatus.Posted;
                else if (sendResult.MagfaSendResult[i] < 1000)
                    status = sendResult.MagfaSendResult[i] == 27 ? SMSSendStatus.InvalidNumber : SMSSendStatus.Failed;

                magfaResultTable.Rows.Add(smsId, messageId, status);
                if (status == SMSSendStatus.Posted)
                {
                    sentCount++;
                    sentIds.Add(smsId);
                }
                i++;
            }

            // Writes every row (detail id, ref id, status) in one bulk call, before the posted
            // list and the count.
            _smsInOutBoxDetailRepository.BulkUpdate_RefId(magfaResultTable);

            // An exception from the posted-id insert is caught here, so the sent-count update
            // below still runs.
            try
            {
                _smsInOutBoxDetailRepository.InsertSMSInOutBoxDetailsSuccessfullyPosted(sentIds.ToArray());
            }
            catch (Exception ex) { }

            // The count holds only Posted entries, not the total number of ids.
            _smsInOutBoxRepository.UpdateOutBoxSent(smsInOutBoxId, sentCount);
        }
        /// <summary>
        /// Maps the values the same way as MagfaUpdateResults. It records no posted ids and no
        /// count. Instead it marks every outbox id in SmsInOutBoxIds as Sent, whatever the
        /// per-message statuses were.
        /// </summary>
        private void MagfaManyToManyUpdateResults(ManyToManySendResultModel sendResult, ref ManyToManySmsInfo smsInfo)
        {
            var i = 0;
            var magfaResultTable = new DataTable();
            magfaResultTable.Columns.Add("SMSDetailsId", typeof(long));
            magfaResultTable.Columns.Add("RefID", typeof(string));
            magfaResultTable.Columns.Add("Status", typeof(int));

            foreach (var smsId in smsInfo.Ids)
            {
                var messageId = sendResult.MagfaSendResult[i].ToString();
                var status = SMSSendStatus.None;
                if (sendResult.MagfaSendResult[i] >= 1000)
                    status = SMSSendStatus.Posted;
                else if (sendResult.MagfaSendResult[i] < 1000)
                    status = sendResult.MagfaSendResult[i] == 27 ? SMSSendStatus.InvalidNumber : SMSSendStatus.Failed;

                magfaResultTable.Rows.Add(smsId, messageId, status);
                i++;
            }

            _smsInOutBoxDetailRepository.BulkUpdate_RefId(magfaResultTable);

            _smsInOutBoxRepository.UpdateBatchStatus(smsInfo.SmsInOutBoxIds, SMSStatus.Sent);
        }
        /// <summary>
        /// Rahyab group results. Returns the number of ids covered by the reply batches, or 0 when
        /// the blacklist/invalid-network path is taken.
        /// </summary>
        private int RahyabUpdateResults(int smsInOutBoxId, GroupSendResultModel sendResult, ref SmsInfo smsInfo)
        {
            var index = 0;
            // Finds the first reply entry whose Status is FALSE and whose BatchId is one of three
            // listed markers; both checks ignore case.
            var rahyabSpecialSendResult = sendResult.RahyabSendResult.SendResult.FirstOrDefault(x => x.Status.ToUpper() == "FALSE" && (x.BatchId.ToUpper() == "CDATA[BLACKLISTED_DESTINATION" || x.BatchId.ToUpper() == "CDATA[BLACKLISTED_SOURCE_ADDRESS" || x.BatchId.ToUpper() == "CDATA[INVALID_DEST_NETWORK"));
            if (rahyabSpecialSendResult != null)
            {
                // The entry already matched FALSE and one of the same three markers, so the nested
                // condition gives Posted on this path.
                var rsr_status = rahyabSpecialSendResult.Status == "CHECK_OK" ? SMSSendStatus.Posted : (rahyabSpecialSendResult.Status.ToUpper() == "FALSE" && (rahyabSpecialSendResult.BatchId.ToUpper() == "CDATA[BLACKLISTED_DESTINATION" || rahyabSpecialSendResult.BatchId.ToUpper() == "CDATA[BLACKLISTED_SOURCE_ADDRESS" || rahyabSpecialSendResult.BatchId.ToUpper() == "CDATA[INVALID_DEST_NETWORK") ? SMSSendStatus.Posted : SMSSendStatus.Failed); ;
                if (rsr_status == SMSSendStatus.Posted)
                {
                    try
                    {
                        _smsInOutBoxDetailRepository.InsertSMSInOutBoxDetailsSuccessfullyPosted(new[] { smsInfo.Ids.FirstOrDefault() });
                    }
                    catch (Exception ex) { }
                }

                // Only the first id is updated here, with the marker text as its ref and Deliver
                // as its delivery value.
                _smsInOutBoxDetailRepository.Update(smsInfo.Ids.FirstOrDefault(), rahyabSpecialSendResult.BatchId, (int)SMSSendStatus.Deliver, rsr_status);
                var sms = _smsInOutBoxRepository.GetByID(smsInOutBoxId);
                // The refund runs only when SetRefundProcess returns true for this outbox row.
                if (_smsInOutBoxRepository.SetRefundProcess(sms.ID))
                {
                    DoRefundFaildSmsCost(sms);
                }

                return index;
            }

            // Each batch covers BatchLength consecutive ids, starting at the running index.
            // Take(length + index).Skip(index) takes out that slice. Example: batches of 3 and 2
            // cover ids 0–2 and then ids 3–4, leaving index at 5.
            foreach (var rahyabSendResult in sendResult.RahyabSendResult.SendResult)
            {
                // Unlike the many-to-many path, this comparison is case-sensitive.
                var rsr_status = rahyabSendResult.Status == "CHECK_OK" ? SMSSendStatus.Posted : SMSSendStatus.Failed;

                var ids = smsInfo.Ids.Take(rahyabSendResult.BatchLength + index).Skip(index);
                index += rahyabSendResult.BatchLength;

                if (rsr_status == SMSSendStatus.Posted)
                {
                    try
                    {
                        _smsInOutBoxDetailRepository.InsertSMSInOutBoxDetailsSuccessfullyPosted(ids.ToArray());
                    }
                    catch (Exception ex) { }
                }

                _smsInOutBoxDetailRepository.BulkUpdate(rahyabSendResult.BatchId, ids, rsr_status);
            }
            // index counts the ids in every batch, including Failed ones, so the sent count covers
            // all the batches in the reply.
            if (index > 0)
            {
                _smsInOutBoxRepository.UpdateOutBoxSent(smsInOutBoxId, index);
            }

            return index;
        }
        /// <summary>
        /// Rahyab many-to-many reply is a string list: item 0 holds the status and item 1 holds the
        /// batch id or the error marker.
        /// </summary>
        private void RahyabManyToManyUpdateResults(Domain.Models.User user, EntityType entityType, int entityId, ManyToManySendResultModel sendResult, ref ManyToManySmsInfo smsInfo)
        {
            // For a blacklisted destination, only the first id is stored, as Posted with Deliver
            // and the trimmed marker. A refund is attempted only for CorrespondingSend and
            // IntelligentSend entities. It runs when that entity's SetRefundProcess returns true;
            // other entity types get no refund.
            if (sendResult.RahyabSendResult[0].ToUpper() == "FALSE" && sendResult.RahyabSendResult[1].ToUpper() == "CDATA[BLACKLISTED_DESTINATION")
            {
                _smsInOutBoxDetailRepository.Update(smsInfo.Ids.FirstOrDefault(), sendResult.RahyabSendResult[1].Trim(), (int)SMSSendStatus.Deliver, SMSSendStatus.Posted);

                bool isCorrespondingSendOrIntelligentSend = false;
                if (entityType == EntityType.CorrespondingSend)
                    isCorrespondingSendOrIntelligentSend = _correspondingSendRepository.SetRefundProcess(entityId);
                else if (entityType == EntityType.IntelligentSend)
                    isCorrespondingSendOrIntelligentSend = _intelligentSendRepository.SetRefundProcess(entityId);
                if (isCorrespondingSendOrIntelligentSend)
                {
                    DoRefundFaildManyToManySmsCost(entityType, entityId, user.ID, TariffPriceRefundCostType.BlackListedDestination, smsInfo.vNumber);
                }
                _smsInOutBoxRepository.UpdateBatchStatus(smsInfo.SmsInOutBoxIds, SMSStatus.Sent);
            }
            else
            {
                // CHECK_OK, ignoring case, marks every id Posted; anything else marks every id
                // Failed. Item 1 is stored as the ref id in both cases.
                var rsr_status = sendResult.RahyabSendResult[0].ToUpper() == "CHECK_OK" ? SMSSendStatus.Posted : SMSSendStatus.Failed;
                var ids = smsInfo.Ids.ToList();

                _smsInOutBoxDetailRepository.BulkUpdate(sendResult.RahyabSendResult[1], ids, rsr_status);

                _smsInOutBoxRepository.UpdateBatchStatus(smsInfo.SmsInOutBoxIds, SMSStatus.Sent);
            }
        }
        /// <summary>
        /// Result pass used after a Rahyab error. Only CHECK_OK batches are written as Posted; the
        /// ids in other batches are left untouched. Example: batches (3, CHECK_OK), (2, other), (4,
        /// CHECK_OK) write ids 0–2 and 5–8, and the sent count is 7.
        /// </summary>
        private void RahyabUpdateResultsOnError(int smsInOutBoxId, GroupSendResultModel sendResult, ref SmsInfo smsInfo)
        {
            var index = 0;
            var offset = 0;
            // Every batch advances the slice offset in reply order. Only CHECK_OK batches are
            // marked Posted and counted in index.
            foreach (var rahyabSendResult in sendResult.RahyabSendResult.SendResult)
            {
                var ids = smsInfo.Ids.Take(rahyabSendResult.BatchLength + offset).Skip(offset);
                offset += rahyabSendResult.BatchLength;
                if (rahyabSendResult.Status != "CHECK_OK")
                    continue;
                index += rahyabSendResult.BatchLength;

                _smsInOutBoxDetailRepository.BulkUpdate(rahyabSendResult.BatchId, ids, SMSSendStatus.Posted);
            }
            if (index > 0)
            {
                _smsInOutBoxRepository.UpdateOutBoxSent(smsInOutBoxId, index);
            }
        }
        /// <summary>
        /// Acts only on a CHECK_OK reply. It marks at most the first 100 ids Posted with item 1 as
        /// their ref, or fewer if there are fewer ids. The batch status is not changed here.
        /// </summary>
        private void RahyabUpdateManyToManyResultsOnError(ManyToManySendResultModel sendResult, ref ManyToManySmsInfo smsInfo)
        {
            if (sendResult.RahyabSendResult[0].ToUpper() == "CHECK_OK")
            {
                var ids = smsInfo.Ids.Take(100);

                _smsInOutBoxDetailRepository.BulkUpdate(sendResult.RahyabSendResult[1], ids, SMSSendStatus.Posted);
            }
        }
        /// <summary>
        /// Asanak group results, read by position from msgIdArray. The value 20 gives
        /// InvalidNumber, a value above 100 gives Posted, and everything else stays Failed.
        /// Example: [987654, 20, 3] gives Posted, InvalidNumber and Failed, with sentCount 1.
        /// </summary>
        private void AsanakUpdateResults(int smsInOutBoxId, GroupSendResultModel sendResult, ref SmsInfo smsInfo)
        {
            var i = 0;
            var sentCount = 0;
            var sentIds = new List<long>();
            var asanakResultTable = new DataTable();
            asanakResultTable.Columns.Add("SMSDetailsId", typeof(long));
            asanakResultTable.Columns.Add("RefID", typeof(string));
            asanakResultTable.Columns.Add("Status", typeof(int));

            foreach (var smsId in smsInfo.Ids)
            {
                var messageId = sendResult.AsnakSendResult.@return.msgIdArray[i].ToString();
                var status = SMSSendStatus.Failed;
                if (sendResult.AsnakSendResult.@return.msgIdArray[i] == 20)
                    status = SMSSendStatus.InvalidNumber;
                else if (sendResult.AsnakSendResult.@return.msgIdArray[i] > 100)
                    status = SMSSendStatus.Posted;

                if (status == SMSSendStatus.Posted)
                {
                    sentCount++;
                    sentIds.Add(smsId);
                }
                asanakResultTable.Rows.Add(smsId, messageId, status);
                ++i;
            }

            // One bulk write for all rows, followed by the posted-id insert, whose exceptions are
            // swallowed, and then the count.
            _smsInOutBoxDetailRepository.BulkUpdate_RefId(asanakResultTable);
            try
            {
                _smsInOutBoxDetailRepository.InsertSMSInOutBoxDetailsSuccessfullyPosted(sentIds.ToArray());
            }
            catch (Exception ex) { }

            _smsInOutBoxRepository.UpdateOutBoxSent(smsInOutBoxId, sentCount);
        }
        /// <summary>
        /// Same value mapping as AsanakUpdateResults, without posted ids or counts. It finishes by
        /// marking every outbox id Sent.
        /// </summary>
        private void AsanakManyToManyUpdateResults(ManyToManySendResultModel sendResult, ref ManyToManySmsInfo smsInfo)
        {
            var i = 0;
            var asanakResultTable = new DataTable();
            asanakResultTable.Columns.Add("SMSDetailsId", typeof(long));
            asanakResultTable.Columns.Add("RefID", typeof(string));
            asanakResultTable.Columns.Add("Status", typeof(int));

            foreach (var smsId in smsInfo.Ids)
            {
                var messageId = sendResult.AsnakSendResult.@return.msgIdArray[i].ToString();
                var status = SMSSendStatus.Failed;
                if (sendResult.AsnakSendResult.@return.msgIdArray[i] == 20)
                    status = SMSSendStatus.InvalidNumber;
                else if (sendResult.AsnakSendResult.@return.msgIdArray[i] > 100)
                    status = SMSSendStatus.Posted;

                asanakResultTable.Rows.Add(smsId, messageId, status);
                ++i;
            }

            _smsInOutBoxDetailRepository.BulkUpdate_RefId(asanakResultTable);

            _smsInOutBoxRepository.UpdateBatchStatus(smsInfo.SmsInOutBoxIds, SMSStatus.Sent);
        }
        /// <summary>
        /// SLS group results. The reply is either bulk or simple. It counts as failed when it is
        /// bulk with no bulk model, or when the simple model's StatusId, written in decimal, starts
        /// with "69" (for example 69 or 690). A non-bulk reply with no simple model is not treated
        /// as failed.
        /// </summary>
        private void SlsUpdateResults(int smsInOutBoxId, GroupSendResultModel sendResult, ref SmsInfo smsInfo)
        {
            try
            {
                var slsResult = sendResult.SlsSendResult;

                var slsSmsId = string.Empty;

                var sentFail = (slsResult.IsBulk && slsResult.BulkSendSmsModel == null) || (slsResult.SimpleSendSmsModel != null && slsResult.SimpleSendSmsModel.StatusId.ToString().StartsWith("69"));

                var smsStatus = sentFail ? SMSSendStatus.Failed : SMSSendStatus.Posted;
                if (smsStatus == SMSSendStatus.Posted)
                {
                    // This insert has no try of its own, so an exception here jumps to the outer
                    // catch and skips every update below it.
                    _smsInOutBoxDetailRepository.InsertSMSInOutBoxDetailsSuccessfullyPosted(smsInfo.Ids);
                }

                // The ref id stays empty when the send failed or when the matching model is
                // missing.
                if (!sentFail)
                    if (slsResult.IsBulk && slsResult.BulkSendSmsModel != null)
                    {
                        slsSmsId = slsResult.BulkSendSmsModel.Message.SmsId.ToString();
                    }
                    else if (!slsResult.IsBulk && slsResult.SimpleSendSmsModel != null)
                    {
                        slsSmsId = slsResult.SimpleSendSmsModel.SmsId.ToString();
                    }

                // A bulk reply gives every id the same ref id and status. The sent count is the
                // full number of ids, even when the status is Failed.
                if (slsResult.IsBulk)
                {
                    _smsInOutBoxDetailRepository.BulkUpdate(slsSmsId, smsInfo.Ids, smsStatus);
                    _smsInOutBoxRepository.UpdateOutBoxSent(smsInOutBoxId, smsInfo.Ids.Count());
                }
                else if (!sentFail
                    && slsResult.SimpleSendSmsModel != null
                    && slsResult.SimpleSendSmsModel.StatusId == (int)SlsSmsDelivery.BlackListed)
                {
                    // A blacklisted simple reply stores the first id with the blacklist delivery
                    // value, then refunds when SetRefundProcess returns true. No sent count is
                    // written on this branch.
                    _smsInOutBoxDetailRepository.Update(smsInfo.Ids.FirstOrDefault(), slsSmsId, (int)SlsSmsDelivery.BlackListed, smsStatus);
                    var sms = _smsInOutBoxRepository.GetByID(smsInOutBoxId);
                    if (_smsInOutBoxRepository.SetRefundProcess(sms.ID))
                    {
                        DoRefundFaildSmsCost(sms);
                    }
                }
                else
                {
                    // Any other simple reply updates only the first id and adds 1 to the sent
                    // count, whatever the status.
                    _smsInOutBoxDetailRepository.Update(smsInfo.Ids.FirstOrDefault(), slsSmsId, smsStatus);
                    _smsInOutBoxRepository.UpdateOutBoxSent(smsInOutBoxId, 1);
                }
            }
            catch (Exception ex)
            {
                // Any exception is logged together with the outbox id and is not rethrown, so the
                // caller sees no failure.
                Common.QuickLog.Log("SlsUpdateResults-Error", $"ErrMessage : {ex.Message}" + " , InnerErr : " + ex.InnerException?.Message + $" , smsId : {smsInOutBoxId}", "");
            }
        }
        /// <summary>
        /// SLS many-to-many results. Each reply model is matched to a detail id through its mobile
        /// number: "0" plus Mobile is looked up in MobileNumbers, and the id at the same position
        /// in Ids is used. Example: 9121234567 is looked up as "09121234567". A number that is not
        /// found gives -1, and the indexing then throws.
        /// </summary>
        private void SlsManyToManyUpdateResults(ManyToManySendResultModel sendResult, ref ManyToManySmsInfo smsInfo)
        {
            var i = 0;
            var slsResultTable = new DataTable();
            slsResultTable.Columns.Add("SMSDetailsId", typeof(long));
            slsResultTable.Columns.Add("RefID", typeof(string));
            slsResultTable.Columns.Add("Status", typeof(int));
            // When the first content is "lq", the reply position i replaces the number lookup.
            // When only the creator id equals 50516, the lookup result is kept and i is just
            // counted.
            if (smsInfo.EntityCreatorUserId == 50516 || smsInfo.Contents[0] == "lq")
            {
                foreach (var smsModel in sendResult.SlsSendResult.ManyToManySendSmsModel)
                {
                    var sentFail = smsModel.StatusId.ToString().StartsWith("69");

                    var slsSmsId = smsModel.SmsId.ToString();

                    var smsStatus = sentFail ? SMSSendStatus.Failed : SMSSendStatus.Posted;

                    var index = Array.IndexOf(
                        smsInfo.MobileNumbers, "0" + smsModel.Mobile.ToString()
                    );
                    if (smsInfo.Contents[0] == "lq")
                        index = i;

                    var smsInOutBoxDetailId = smsInfo.Ids[index];
                    // Blacklisted entries that did not fail are written one by one with the
                    // blacklist delivery value, and no refund follows. All other entries go to the
                    // bulk table.
                    if (!sentFail && smsModel.StatusId == (int)SlsSmsDelivery.BlackListed)
                    {
                        _smsInOutBoxDetailRepository.Update(smsInOutBoxDetailId, slsSmsId, (int)SlsSmsDelivery.BlackListed, smsStatus);
                    }
                    else
                        slsResultTable.Rows.Add(smsInOutBoxDetailId, slsSmsId, smsStatus);
                    i++;
                }
                _smsInOutBoxDetailRepository.BulkUpdate_RefId(slsResultTable);
            }
            else
            {
                foreach (var smsModel in sendResult.SlsSendResult.ManyToManySendSmsModel)
                {
                    var sentFail = smsModel.StatusId.ToString().StartsWith("69");

                    var slsSmsId = smsModel.SmsId.ToString();

                    var smsStatus = sentFail ? SMSSendStatus.Failed : SMSSendStatus.Posted;

                    var index = Array.IndexOf(
                        smsInfo.MobileNumbers, "0" + smsModel.Mobile.ToString()
                    );

                    var smsInOutBoxDetailId = smsInfo.Ids[index];
                    if (!sentFail && smsModel.StatusId == (int)SlsSmsDelivery.BlackListed)
                    {
                        _smsInOutBoxDetailRepository.Update(smsInOutBoxDetailId, slsSmsId, (int)SlsSmsDelivery.BlackListed, smsStatus);
                    }
                    else
                        slsResultTable.Rows.Add(smsInOutBoxDetailId, slsSmsId, smsStatus);
                }
                _smsInOutBoxDetailRepository.BulkUpdate_RefId(slsResultTable);
            }
            // All outbox ids are marked Sent once the rows are written.
            _smsInOutBoxRepository.UpdateBatchStatus(smsInfo.SmsInOutBoxIds, SMSStatus.Sent);
        }
        /// <summary>
        /// SimCard group results. Entries are matched by mobile number through a repository lookup,
        /// not by position. simCardUpdateResultCounter is a field shared across calls and rises on
        /// each entry. A failure re-enters this method while the counter is below _maxRetry.
        /// partlySentCount is added to the final count.
        /// </summary>
        private void SimCardUpdateResults(int smsInOutBoxId, GroupSendResultModel sendResult, ref SmsInfo smsInfo, int partlySentCount = 0)
        {
            var sentIds = new List<long>();
            var sentCount = 0;
            simCardUpdateResultCounter++;
            try
            {
                // A null reply or result writes no rows, but the count update at the end still
                // runs with partlySentCount alone.
                if (sendResult.SimCardSendResult != null && sendResult.SimCardSendResult.Result != null)
                {
                    var numbers = sendResult.SimCardSendResult.Result.Select(x => x.Mobile).ToArray();
                    var sendDetails = _smsInOutBoxDetailRepository.GetSMSInOutBoxDetailIdByNumbers(smsInfo.SmsInOutBoxId, numbers);
                    var simCardResultTable = new DataTable();
                    simCardResultTable.Columns.Add("SMSDetailsId", typeof(long));
                    simCardResultTable.Columns.Add("RefID", typeof(string));
                    simCardResultTable.Columns.Add("Status", typeof(int));

                    foreach (var item in sendResult.SimCardSendResult.Result)
                    {
                        // Every detail row with this entry's mobile gets the entry's result. Those
                        // rows are then removed from sendDetails, so a later reply entry with the
                        // same mobile finds nothing and is skipped.
                        var temp = sendDetails.Where(x => x.Mobile == item.Mobile).ToList();
                        if (temp.Any())
                        {
                            var messageId = item.ID;
                            // An empty id gives NotSent. An id that converts to a positive number,
                            // or is exactly "-8", gives Posted. Anything else gives Failed.
                            var status = string.IsNullOrEmpty(messageId)
                                ? SMSSendStatus.NotSent
                                : (messageId.ToLong() > 0 || messageId.Equals("-8") ? SMSSendStatus.Posted : SMSSendStatus.Failed);

                            if (status == SMSSendStatus.Posted)
                            {
                                // sentCount counts reply entries, while sentIds holds every detail
                                // row matched to a posted entry.
                                sentCount++;
                                sentIds.AddRange(temp.Select(s => s.SmsOutboxDetailId));
                            }

                            for (var j = 0; j < temp.Count(); j++)
                            {
                                simCardResultTable.Rows.Add(temp[j].SmsOutboxDetailId, messageId, status.GetValue());
                            }

                            sendDetails = sendDetails.Except(temp).ToList();
                        }
                    }
                    _smsInOutBoxDetailRepository.BulkUpdate_RefId(simCardResultTable);

                    try
                    {
                        _smsInOutBoxDetailRepository.InsertSMSInOutBoxDetailsSuccessfullyPosted(sentIds.ToArray());
                    }
                    catch (Exception ex) { }
                }
            }
            catch (Exception ex)
            {
                // Before a retry it sends a notification, writes a log entry and waits one second;
                // the retry then runs the whole pass again from the same reply.
                if (simCardUpdateResultCounter < _maxRetry)
                {
                    Slack.Services.SlackNotification.SendMessageToSlack($"smsId : {smsInOutBoxId} and stTrace :{ex.StackTrace}", "smspanel");
                    Common.QuickLog.Log("SimCardUpdateResults retry", ex.StackTrace.ToString(), "");

                    System.Threading.Thread.Sleep(1000);

                    // The retry re-enters with the same reply and partlySentCount and does its
                    // own count update, so this frame returns without one.
                    SimCardUpdateResults(smsInOutBoxId, sendResult, ref smsInfo, partlySentCount);
                    return;
                }
                else
                {
                    // Once the retries are used up, the ids gathered before the exception are
                    // inserted, outside any try. Control then falls through to the count update.
                    _smsInOutBoxDetailRepository.InsertSMSInOutBoxDetailsSuccessfullyPosted(sentIds.ToArray());
                    Common.QuickLog.Log("SimCardUpdateResults error", ex.StackTrace.ToString(), "");
                }
            }
            // partlySentCount is added on top of the entries posted in this pass. Example: 4
            // posted now plus 6 passed in gives a count of 10.
            sentCount += partlySentCount;
            _smsInOutBoxRepository.UpdateOutBoxSent(smsInOutBoxId, sentCount);
        }
    }
}
