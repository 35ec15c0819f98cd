/*
 * Declares the data-access contract for SMSInOutBox records on top of the generic IRepository. It
 * covers send queues, delivery-report lookups, status and cost updates, refunds, inbox and outbox
 * listing, folder transfers, black lists and reports. Callers pass record ids, user ids, id
 * strings or route names and get back entities, projection models or scalar results, so no state
 * is held between calls through this contract. Paged queries take a page index and size and return
 * the overall total through an out parameter beside the rows. Several lookups come in parallel
 * forms split by route name or route enum.
 */
using System;
using System.Collections.Generic;
using System.Data;
using SMSPanel.Common.Enums;
using SMSPanel.Domain.Entities;
using SMSPanel.Domain.Enums;
using SMSPanel.Domain.Models;

namespace SMSPanel.Domain.Abstract
{
    /// <summary>
    /// Extends IRepository of SMSInOutBox, so the generic members come from that base and this
    /// interface adds the specialised queries and updates declared below.
    /// </summary>
    public interface ISmsInOutBoxRepository : IRepository<SMSInOutBox>
    {
        /// <summary>
        /// Two lookups for the same PostalCodeBankContact type, one by numeric id and one by name.
        /// The name form also returns a single contact rather than a list.
        /// </summary>
        PostalCodeBankContact GetPostalCodeBankContact(int id);
        PostalCodeBankContact GetPostalCodeBankContactByName(string name);
        /// <summary>
        /// Takes a user id and a route name string and returns raw SMSInOutBox entities, unlike the
        /// 48-hour queries below that return SMSInOutBoxDetailDeliveryModel projections.
        /// </summary>
        IEnumerable<SMSInOutBox> GetEligableOTPDeliveryReport(int userId, string smsRouteName);
        IEnumerable<SMSInOutBox> GetDeliveryBaseNeedDeliveryReport(int userId, string smsRouteName);
        IEnumerable<SMSInOutBoxDetailDeliveryModel> GetSls48HourDeliveryList(int userId, string smsRoute);
        /// <summary>
        /// Takes a batchCount in place of the route name that the neighbouring query takes.
        /// </summary>
        IEnumerable<SMSInOutBoxDetailDeliveryModel> GetSMSInOutBoxDetailsForCandoo48HourDelivery(int userId, int batchCount);


        #region ArianTell

        /// <summary>
        /// The ArianTell, Armaghan and Pmeli methods share one shape: user id, batch count and an
        /// isRefundCostList flag. Each returns a concrete List rather than IEnumerable, so callers
        /// can count and index the result without re-enumerating.
        /// </summary>
        List<SMSInOutBoxDetailDeliveryModel> GetArianTellListNeed48HourDelivery(int userId, int batchCount, bool isRefundCostList);

        #endregion

        #region Armaghan

        /// <summary>
        /// Same parameter list and return type as the ArianTell method.
        /// </summary>
        List<SMSInOutBoxDetailDeliveryModel> GetArmaghanListNeed48HourDelivery(int userId, int batchCount, bool isRefundCostList);

        #endregion

        #region Pmeli

        /// <summary>
        /// Same parameter list and return type as the ArianTell and Armaghan methods.
        /// </summary>
        List<SMSInOutBoxDetailDeliveryModel> GetPmeliListNeed48HourDelivery(int userId, int batchCount,
            bool isRefundCostList);

        #endregion

        IEnumerable<SMSInOutBoxDetailDeliveryModel> GetSMSInOutBoxDetailsListForManuallyDelivery(int userId,
            string smsRouteName);

        /// <summary>
        /// Returns one page of SMSInOutBoxList rows chosen by direction, group, send method,
        /// deleted flag and query text. The total across all pages comes back through
        /// totalRecordsCount.
        /// </summary>
        IEnumerable<SMSInOutBoxList> List(int userId, SMSDirectionType directionType, int groupId,
            SMSSendMethod sendMethodType,
            bool showDeleted, string query, bool displayCostInOutput,
            int pageIndex, int pageSize, out int totalRecordsCount);

        /// <summary>
        /// The longer overload adds four nullable bool filters, so each can be true, false or null.
        /// The shorter overload at the next declaration takes none of them.
        /// </summary>
        IEnumerable<SmsInOutBoxBulkManagementList> BulkManagementList(int userId, SMSStatus status,
            bool? sendableCandooService, bool? sendableWithArianTell, bool? sendingListWithStarNumbers,
            bool? sendableWithPmeli, string query, SMSSendMethod sendMethodType,
            int pageIndex, int pageSize,
            out int totalRecordsCount);

        IEnumerable<SmsInOutBoxBulkManagementList> BulkManagementList(int userId, SMSStatus status, string query,
            SMSSendMethod sendMethodType,
            int pageIndex, int pageSize,
            out int totalRecordsCount);


        /// <summary>
        /// Takes no user id, so this monitoring page is not scoped to one account by its
        /// parameters.
        /// </summary>
        IEnumerable<SmsInOutBoxBulkManagementList> GetSendingSMSInOutBoxListMonitoring(int pageIndex, int pageSize,
            out int totalRecordsCount);

        /// <summary>
        /// The span is set by the fromDate and daysCount arguments rather than being fixed by the
        /// signature, and the result is an array of chart points.
        /// </summary>
        ChartData[] GetPastWeekSent(int userId, DateTime fromDate, int daysCount);
        IEnumerable<SMSInOutBox> GetNeedAutoDeliveryReport(int userId, string smsRouteName);

        /// <summary>
        /// needAlert is passed as an int, not a bool.
        /// </summary>
        void UpdateNeedAlert(int id, int needAlert);

        bool ExistNotDeliveredInBatch(RefItem[] refItems, int timeRange, SMSRoutes smsRoutes);


        /// <summary>
        /// Takes the target rows as one ids string, unlike UpdateBatchStatus, which takes an int
        /// array. desc defaults to null when omitted.
        /// </summary>
        bool BulkChangeStatus(SMSStatus status, string ids, int changeStatusBy, string desc = null);

        /// <summary>
        /// The argument order here is changeStatusBy then ids, which is the reverse of how ids
        /// precede changeStatusBy in BulkChangeStatus.
        /// </summary>
        bool SetFirstConfirmedUserId(int changeStatusBy, string ids);

        int GetReceivedMessagesCount(int userId);


        void UpdateOutBoxSent(int id, int sent);
        void DecBlockListFromSentCount(int id, int blockListCount);
        /// <summary>
        /// Single-record counterpart of UpdateBatchStatus; this one returns a bool, while the batch
        /// form returns void.
        /// </summary>
        bool UpdateStatus(int id, SMSStatus status, string desc = null);
        bool HasNotSentSms(int id);
        /// <summary>
        /// Each of these cost and count queries has an overload that adds an SMSStatus argument.
        /// The id-only forms leave the status out of the call entirely.
        /// </summary>
        decimal GetNotSentDetailsCost(int id);

        decimal GetNotSentDetailsCost(int id, SMSStatus status);

        int GetNotSentDetailsCount(int id);

        int GetNotSentDetailsCount(int id, SMSStatus status);

        /// <summary>
        /// The three blocked-detail queries share the same id, refund cost type and route triple.
        /// Pass identical arguments to get a matching count, first number and cost.
        /// </summary>
        int GetBlockedDetailsCount(int id, TariffPriceRefundCostType refundCostType, SMSRoutes smsRoutes);

        string GetBlockedDetailsFirstNumber(int id, TariffPriceRefundCostType refundCostType, SMSRoutes smsRoutes);

        decimal GetBlockedDetailsCost(int id, TariffPriceRefundCostType refundCostType, SMSRoutes smsRoutes);


        /// <summary>
        /// Failed-detail cost and count form a pair keyed by the record id alone.
        /// </summary>
        decimal GetFailedDetailsCost(int id);

        int GetFailedDetailsCount(int id);

        /// <summary>
        /// Restore and ScheduledGroupSendDelete take ids in the same single-string form. The
        /// permanent flag is the only extra input here.
        /// </summary>
        bool Delete(string ids, bool permanent);
        void DoManageSendRecurrenceMessage();

        /// <summary>
        /// Takes no arguments at all, so the selection it returns is decided entirely inside the
        /// implementation.
        /// </summary>
        IEnumerable<SMSInOutBox> GetMagfaNotProcessedRefundList();

        /// <summary>
        /// isDone defaults to true here, whereas SetRefundProcessNew requires the caller to pass it
        /// explicitly.
        /// </summary>
        bool SetRefundProcess(int id, bool isDone = true);
        bool SetRefundProcessNew(int id, bool isDone);

        /// <summary>
        /// Uses index and count rather than pageIndex and pageSize, and both date bounds are
        /// nullable. fromNumbers narrows the result by sender numbers.
        /// </summary>
        IEnumerable<MessageInfo> GetMessages(int userId, SMSDirectionType messageType, string[] fromNumbers,
            int index, int count, DateTime? fromDate, DateTime? toDate);

        /// <summary>
        /// Takes an array of message ids and returns an int rather than a bool.
        /// </summary>
        int SetMessageIsRead(int userId, int[] messageId);
        int GetDailySentMessageCount(int userId);
        int GetDailySentAllMessageCount(int userId);
        int GetInboxCount(int userId, bool isRead);
        void DoTurnOffDisplayAlert(int userId);
        IList<NoneCapitalPrefixes> GetPrefixes();

        /// <summary>
        /// Returns two totals through out parameters: the record count for paging and a separate
        /// totalNumbers figure.
        /// </summary>
        IEnumerable<SMSSummaryReport> SmsSummaryReport(int userId, int pageIndex, int pageSize,
            DateTime startDateTime, DateTime endDateTime,
            SMSDirectionType direction, out int totalRecordsCount, out int totalNumbers);

        IEnumerable<SMSMonitoring> SmsMonitoring(int userId, int pageIndex, int pageSize, int direction,
            out int totalRecordsCount);


        /// <summary>
        /// givenMyDateTimeIsPriority is optional and defaults to false. It comes after the out
        /// parameter, so positional callers can omit it.
        /// </summary>
        IEnumerable<OperatorSendReport> OperatorSendReport(int userId, bool rebuildTodayFact, int pageIndex,
            int pageSize, DateTime startDateTime, DateTime endDateTime,
            OperatorSendReportSeparationType separationType,
            out int totalRecordsCount, bool givenMyDateTimeIsPriority = false);

        /// <summary>
        /// Takes only a date range and no user id.
        /// </summary>
        IEnumerable<CandooSendReport> CandooSendReport(DateTime startDateTime, DateTime endDateTime);

        /// <summary>
        /// sendMethod is a plain int here, while the other list methods use the SMSSendMethod enum.
        /// </summary>
        IEnumerable<SMSInOutBoxList> OperatorSendDetailsReport(int userId, int pageIndex, int pageSize,
            DateTime startDateTime, DateTime endDateTime,
            int sendMethod, string query, out int totalRecordsCount);

        int UpdateRetry(int id);


        IEnumerable<SMSInOutBox> GetNeedAlerts(int userId);

        /// <summary>
        /// The plain and New forms of this setter have identical signatures, so the compiler will
        /// not flag a call to the wrong one.
        /// </summary>
        void SetDeliveryReportRequest(int id, bool deliveryReportRequested);
        void SetDeliveryReportRequestNew(int id, bool deliveryReportRequested);

        bool IsReadyToGetDeliveryReport(int id);

        void SetDeliveryReport_48Hourse(int id, bool deliveryReport48Hourse);

        bool Restore(string ids);

        bool ScheduledGroupSendDelete(string ids);
        void DoUpdateNextOccurrenceDateTimeAndDesc(int id, int taskRecurrenceId);

        bool TransferToGroup(int groupId, string ids);

        bool UpdatePhoneBookEventLink(int phoneBookEventId);

        bool SaveBankContacts(int id, IEnumerable<RegionalSendBankContactNumber> bankContacts);

        IEnumerable<SMSOutBoxBankContact> GetBankContactNames(int id);

        IEnumerable<PendingSMSNotification> GetPendingSmsForNotification(int userId, int delayMinute);

        void DoManualRollbackSmsInOutBoxDetails(int id);
        bool DoManualCheckRefund(int id);

        int SmsRefundTransctionCount(int id);
        int GetTotalTodaySmsSentCount(int userId);


        int GetSmsWaitForConfirmCount(int userId);

        decimal GetSmsPriceCost(int id);

        void GetSmsCommandInboxInfo(int userId, out int readedCount, out int unreadedCount);

        void GetSmsCommandOutboxInfo(int userId, out int todayTotalSentCount);

        bool DoSmsCommandConfirmAll(int userId, string query);

        /// <summary>
        /// Has defaults of pageIndex 1 and pageSize 10 but no out total, so callers cannot learn
        /// the page count from this call.
        /// </summary>
        IEnumerable<OperatorSendQualityReport> GetOperatorSendQualityReport(int userId, DateTime startDateTime,
            DateTime endDateTime, int pageIndex = 1, int pageSize = 10);

        bool UsanceGroupSendDelete(string ids);

        /// <summary>
        /// GetWaitForSendList_Test has this exact signature, and the voice-SMS variant drops the
        /// route name.
        /// </summary>
        IEnumerable<SMSInOutBoxReadyToSend> GetWaitForSendList(int userId, string smsRouteName, int batchCount);

        bool DeliveryReportIsDone(int smsInOutBoxId);
        bool CanShowDeliveryForBedUserReport(int id);
        IEnumerable<InvalidSmsCostRefundList> GetUserInvaildSmsCostRefund();
        IEnumerable<InvalidSmsForDecBedehkaranList> GetInvalidSmsForDecBedehkaran();

        bool CheckForMultipleSend(int id);


        /// <summary>
        /// Reports failure text through the errorMessage out parameter. The route argument is the
        /// SMSRoutes enum even though it is named smsRouteId.
        /// </summary>
        bool ExistsRefundInDeliveryReport(int id, SMSRoutes smsRouteId, out string errorMessage);

        #region ارسال عادی، ارسال مخاطبین و ارسال هوشمند

        IEnumerable<CorrespondingAndIntelligentReadyToSend> GetCorrespondingAndIntelligentWaitForSendList(int userId,
            string smsRouteName,
            int batchCount);

        /// <summary>
        /// Same signature as the non-Temp method above it.
        /// </summary>
        IEnumerable<CorrespondingAndIntelligentReadyToSend> GetCorrespondingAndIntelligentWaitForSendList_Temp(
            int userId, string smsRouteName,
            int batchCount);

        /// <summary>
        /// Takes a DataTable, so the caller must build the rows and column layout that the
        /// implementation reads.
        /// </summary>
        void BatchUpdateDetailSmsCost(DataTable smsInOutBoxDetail);

        /// <summary>
        /// Unlike BulkChangeStatus, this takes ids as an int array and returns nothing.
        /// </summary>
        void UpdateBatchStatus(int[] ids, SMSStatus status, string desc = null);

        IEnumerable<CorrespondingAndIntelligentAutoDelivery> GetCorrespondingAndIntelligentNeedAutoDeliveryReport();

        bool CorrespondingAndIntelligentSendHasItemForSend();

        int CheckSmsRefundIsDone(int id);

        #endregion

        IEnumerable<string> GetAllMobileNumbersOf(string ids, SMSDirectionType directionType);
        bool SmsInBoxTransferToGroup(int groupId, string ids);
        IEnumerable<SMSInOutBoxList> SmsInboxList(int userId,
            int groupId, bool showDeleted, string query, int pageIndex, int pageSize, out int totalRecordsCount);


        /// <summary>
        /// folderId is nullable, so an inbox row can be inserted without a folder.
        /// </summary>
        void SmsInBoxInsert(int userId, int? folderId, string receiveText, string fromNumber, string toNumber,
            string description);

        void SmsInBoxInsert_InteractionVoiceInfo(string digit, string fromNumber, string voiceRefId);

        bool SmsInBoxDelete(string ids, bool permanent);

        bool SmsInBoxRestore(string ids);


        /// <summary>
        /// searchArchive sits before pageIndex here but after pageSize in SmsInboxAdvancedList.
        /// Positional calls must follow each method's own order.
        /// </summary>
        IEnumerable<SMSInOutBoxList> SmsOutboxList(int userId,
            int groupId, SMSSendMethod sendMethodType,
            string content,
            int smsOutboxId,
            string senderNumber, SMSStatus smsStatus, string receiverNumber, DateTime? startDate, DateTime? endDate,
            bool showDeleted, bool searchArchive, int pageIndex, int pageSize, out int totalRecordsCount);

        IEnumerable<SMSInOutBoxList> SmsInboxAdvancedList(int userId,
            int groupId, bool showDeleted,
            string content,
            string senderNumber, string receiverNumber, DateTime? startDate, DateTime? endDate,
            int pageIndex, int pageSize, bool searchArchive, out int totalRecordsCount);


        bool SmsOutboxCanEdit(int id);
        bool UpdateDescription(int id, string desc);

        /// <summary>
        /// The two inbox transfer overloads mirror the two inbox list forms: one takes the advanced
        /// content, number and date filters, the other a single query string.
        /// </summary>
        void SmsInboxTransferToFolder(int userId, int targetGroupId,
            int groupId, bool showDeleted,
            string content,
            string senderNumber, string receiverNumber, DateTime? startDate, DateTime? endDate);

        void SmsInboxTransferToFolder(int userId, int targetGroupId,
            int groupId, bool showDeleted,
            string query);

        /// <summary>
        /// The two outbox transfer overloads likewise mirror List and SmsOutboxList filters, with a
        /// targetGroupId added.
        /// </summary>
        void SmsOutboxTransferToFolder(int userId, int targetGroupId, SMSDirectionType directionType, int groupId,
            SMSSendMethod sendMethodType,
            bool showDeleted, string query);

        void SmsOutboxTransferToFolder(int userId, int targetGroupId, int groupId, SMSSendMethod sendMethodType,
            string content,
            int smsOutboxId, string senderNumber, SMSStatus smsStatus, string receiverNumber, DateTime? startDate,
            DateTime? endDate,
            bool showDeleted, bool searchArchive);

        bool SmsOutBoxBlackListBulkInsert(int id, IEnumerable<string> numbers);

        /// <summary>
        /// The paged overload returns numbers a page at a time, while the id-only overload returns
        /// them as one string.
        /// </summary>
        IEnumerable<string> SmsOutBoxBlackList(int smsOutBoxId, string query, int pageIndex, int pageSize,
            out int totalRecordsCount);

        string SmsOutBoxBlackList(int smsOutBoxId);


        void RestoreDetailsFromArchive(int id);

        bool DetailsCostIsDoneRight(int id);

        int GetCountOfSimcardComfired(int userId);

        int GetCountOfSimcardWaitForSend(int userId);

        IEnumerable<SmsInOutBoxConversation> GetMobileConversation(int userId, string mobile);


        #region BulkManagementViewModel

        /// <summary>
        /// Returns a bool and reports text through the message out parameter.
        /// </summary>
        bool SplitSms(int splittedSmsOutboxId, int batchCount, SplittedDurationType durationType, int duration,
            out string message);

        #endregion

        /// <summary>
        /// Check-and-set pair: the first reads the decrease-cost flag for an id, the second sets
        /// it.
        /// </summary>
        bool DecreaseCostIsDone(int id);

        bool SetDecreaseCostIsDone(int id);

        int GetIdByWebServiceOutboxId(int webServiceOutboxId);

        IEnumerable<ScheduledGroupSendSentSmsList> ScheduledGroupSendSentSmsList(int smsOutBoxId, string query,
            int pageIndex, int pageSize, out int totalRecordsCount);

        /// <summary>
        /// simCardSmsGatewayDeviceNumber is nullable, so the provider can be changed without naming
        /// a device.
        /// </summary>
        bool BulkChangeSimCardSmsProvider(SimCardSmsProvider simCardSmsProvider, int? simCardSmsGatewayDeviceNumber,
            string ids, int changeStatusBy);

        TariffPriceRefundCostType GetUserProductRpg5000RefundCostType(int userId);

        IEnumerable<int> GetSimCardSendIds(string ids);

        void ChangeSmsInOuBoxSendOrder(int smsInOutBoxId);

        void UpdateStatusForIntelligentCorrespondingSMS(int smsId, EntityType entityType, SMSStatus status);

        string GetContentOfSmsInOutBox(int smsInOutBoxId);

        IEnumerable<SMSInOutBoxReadyToSend> GetWaitForSendList_Test(int userId, string smsRouteName, int batchCount);

        IEnumerable<VoiceSMSInOutBoxReadyToSend> GetWaitForSendList_VoiceSMS(int userId, int batchCount);

        IEnumerable<SMSIOutBoxDetailsExportToExcelModel> GetAllSMSInOutBoxRecords(int userId, DateTime startDate,
            DateTime endDate);
        /// <summary>
        /// Returns object, so callers must cast the archived result themselves.
        /// </summary>
        object GetArchivedById(int smsInOutBoxId);

        RefundCostSMSInoutBoxModel GetSMSInOutBoxReadyForRefundCost(int userId, int routeId);
        /// <summary>
        /// Takes a List of ids and returns one creator id sequence for them.
        /// </summary>
        IEnumerable<int> GetSMSInOutBoxCreatorId(List<int> smsInOutBoxIds);

        int GetPostalcodeIdFromFactSMSInOutBox(int id);

        string GetSimCardServiceSenders(SimCardSmsProvider smsProvider);


        int ChangeSendingSmsStatusToError(int smsInOutBoxId);

        bool ManageResendSms(int smsInOutBoxId);

        bool SmsInBoxExistContent(string content);

        string GetPMeliWhiteListSender();
    }
}
