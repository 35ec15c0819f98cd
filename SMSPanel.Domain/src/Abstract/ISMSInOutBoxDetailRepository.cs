/*
 * Declares the contract for SMSInOutBoxDetail rows, going well beyond the generic repository. It
 * covers listing and paging per outbox, fetching batches to send, and writing back ref ids, send
 * status and delivery results. It also covers provider-specific ref-id and delivery lookups,
 * many-to-many sends keyed by entity type and id, number import from files, and cost and status
 * checks. Ids appear as both int and long, so callers pick the overload that matches their value's
 * type.
 */
using SMSPanel.Common.Enums;
using SMSPanel.Domain.Concrete;
using SMSPanel.Domain.Models;
using System.Collections.Generic;

namespace SMSPanel.Domain.Abstract
{
    public interface ISMSInOutBoxDetailRepository : IRepository<SMSInOutBoxDetail>
    {
        /// <summary>
        /// Same signature as the inherited List(int userId), so it hides that member. One public
        /// List(int) in an implementing class serves both, whatever the argument denotes.
        /// </summary>
        IEnumerable<SMSInOutBoxDetail> List(int smsInOutBoxId);

        /// <summary>
        /// Takes a long array of detail ids and returns void, so callers get no count of affected
        /// rows.
        /// </summary>
        void InsertSMSInOutBoxDetailsSuccessfullyPosted(long[] smsInOutBoxDetailsIds);

        /// <summary>
        /// Takes the outbox id as a long and the numbers as a string array, and returns detail id
        /// and mobile pairs.
        /// </summary>
        IList<SmsOutboxDetailIdAndMobileModel> GetSMSInOutBoxDetailIdByNumbers(long smsInOutBoxId, string[] mobileNumbers);

        /// <summary>
        /// Two overloads take an outbox id and a query string; the second adds isArchived.
        /// </summary>
        IEnumerable<SMSInOutBoxDetail> List(long smsInOutBoxId, string query);

        IEnumerable<SMSInOutBoxDetail> List(long smsInOutBoxId, string query, bool isArchived);

        IEnumerable<SMSInOutBoxDetail> List(int smsInOutBoxId, int pageIndex, int pageSize);

        IEnumerable<SMSInOutBoxDetail> GetNotSentList(int smsInOutBoxId, int count);

        /// <summary>
        /// Takes a batch size, a route name, a nullable sim-card provider and a gradual flag;
        /// senderServiceName is optional.
        /// </summary>
        IEnumerable<SmsOutBoxDetailsSendingModel> GetSendingList(int batchCount, string smsRouteName, int? simCardSmsProvider, bool gradual, string senderServiceName = "");

        /// <summary>
        /// The voice variant takes only a batch size and a route name.
        /// </summary>
        IEnumerable<VoiceSmsOutBoxDetailsSendingModel> GetVoiceSendingList(int batchCount, string smsRouteName);

        /// <summary>
        /// Writes a refId and an Enums.SMSSendStatus for one detail id; the overload further down
        /// also takes an int delivery value.
        /// </summary>
        void Update(long id, string refId, Enums.SMSSendStatus status);

        /// <summary>
        /// Takes its rows as a DataTable whose columns must match what the implementation reads,
        /// and returns an int.
        /// </summary>
        int BulkUpdateSimcardResult(System.Data.DataTable data);

        /// <summary>
        /// A single refId and a single status accompany the whole id sequence.
        /// </summary>
        void BulkUpdate(string refId, IEnumerable<long> smsInOutBoxDetailIds, Enums.SMSSendStatus status);

        /// <summary>
        /// Carries its ref ids inside a DataTable rather than as one string.
        /// </summary>
        void BulkUpdate_RefId(System.Data.DataTable smsDetailsRefIds);

        void Update(long id, string refId, int delivery, Enums.SMSSendStatus status);

        IEnumerable<string> GetRahyabRefIdList(int smsInOutBoxId);

        IEnumerable<string> GetPMeliRefIdList(int smsInOutBoxId);

        /// <summary>
        /// The optional _48HourseDeliveryReport flag defaults to false. The second of these three
        /// lookups takes neither flag, and the third also takes reDeliveryReport, which likewise
        /// defaults to false.
        /// </summary>
        IEnumerable<SmsOutboxDetailIdAndMobileModel> GetRahyabSentAndNotDeliveredByRefId(int smsInOutBoxId, string refId, bool _48HourseDeliveryReport = false);

        IEnumerable<SmsOutboxDetailIdAndMobileModel> GetPMeliSentAndNotDeliveredByRefId(int smsInOutBoxId, string refId);

        IEnumerable<SmsOutboxDetailIdAndMobileModel> GetSlsSentAndNotDeliveredByRefId(int smsInOutBoxId, string refId, bool _48HourseDeliveryReport = false, bool reDeliveryReport = false);

        /// <summary>
        /// Takes three per-operator decimal costs with the outbox id; GetSmsTotalCost further down
        /// takes the same three and returns a decimal.
        /// </summary>
        bool DoUpdateSmsCost(int smsInOutBoxId, decimal mciCost, decimal mtnCost, decimal rightelCost);

        /// <summary>
        /// Both BulkInsertNumbersFromFile overloads take a file path and a field terminator. This
        /// one also takes a nullable phone book group, the creator IP and a flag for adding
        /// contacts to the phone book.
        /// </summary>
        bool BulkInsertNumbersFromFile(int smsInOutBoxId, int userId, int? phoneBookGroupId, string creatorIp, string textFilePath, string textFieldTerminator, bool contactNumbersAddToPhoneBook);

        /// <summary>
        /// Keyed by a campaign id rather than an outbox id.
        /// </summary>
        bool CopyNumbersFileFromPanelServerToDBServer(int smsCampaignId, string textFilePath);

        bool BulkInsertNumbersFromFile(int smsInOutBoxId, int userId, string textFilePath, string textFieldTerminator);

        bool UpdateSendStatusToError(int smsInOutBoxId);

        string GetLastBatchRefId(int smsInOutBoxId);

        void UpdateLastBatchOnSendError(SMSRoutes smsRoute, IEnumerable<long> smsInOutBoxDetailIds);

        void UpdateDeliveryStatus(int id, int delivery);

        void UpdateBatchDeliveryForSls(int smsInOutBoxId, string refId, Enums.SlsSmsDelivery delivery);

        /// <summary>
        /// ReDeliveryReport defaults to false.
        /// </summary>
        IEnumerable<string> GetSlsRefIdList(int smsInOutBoxId, bool ReDeliveryReport = false);

        /// <summary>
        /// Returns VoiceSMSDetailsInfoModel items rather than strings, unlike the other ref-id
        /// lists.
        /// </summary>
        IEnumerable<VoiceSMSDetailsInfoModel> GetVoiceRefIdList(int smsInOutBoxId);

        void UpdateDeliveryRahyabForBlockList(int smsInOutBoxId);

        /// <summary>
        /// The many-to-many members are keyed by an Enums.EntityType plus an entity id instead of
        /// an outbox id; this one also takes a count.
        /// </summary>
        IEnumerable<CorrespondingAndIntelligentNotSentList> GetCorrespondingAndIntelligentNotSentList(Enums.EntityType entityType, int entityId, int count);

        IEnumerable<string> GetRahyabManyToManyRefIdList(Enums.EntityType entityType, int entityId);

        void UpdateDeliveryRahyabManyToManyForBlockList(Enums.EntityType entityType, int entityId);

        IEnumerable<SMSInOutBoxDetail> GetListForManyToMany(Enums.EntityType entityType, int entityId, int pageIndex, int pageSize);

        /// <summary>
        /// Takes a RefItem array, an int timeRange and an SMSRoutes value along with the entity
        /// key.
        /// </summary>
        bool ExistNotDeliveredInBatchForManyToManySend(Enums.EntityType entityType, int entityId, RefItem[] refItems, int timeRange, SMSRoutes smsRoutes);

        string GetLastBatchRefIdForManyToManySend(Enums.EntityType entityType, int entityId);

        IEnumerable<SlsManyToManyForDeliveryReportList> GetSlsManyToManyForDeliveryReportList(Enums.EntityType entityType, int entityId, int pageIndex, int pageSize);

        /// <summary>
        /// The Get…BatcthForDelivery members take pageIndex and pageSize; only the last of the four
        /// has the optional 48-hour flag.
        /// </summary>
        IEnumerable<SMSInOutBoxDetail> GetAsanakBatcthForDelivery(int smsInOutBoxId, int pageIndex, int pageSize);

        /// <summary>
        /// Returns the numbers as one string, not a collection.
        /// </summary>
        string GetNumbersCommaSeparated(int smsInOutBoxId);

        bool ScheduledGroupSendUpdateNumbers(int smsInOutBoxId, IEnumerable<string> numbers);

        void UpdateBatchSlsDeliveryForNoCredit(int smsInOutBoxId, string smsRefId);

        string GetLastRefId(int smsInOutBoxId);

        string GetFirstRefId(int smsInOutBoxId);

        string GetBlockedNumbers(int smsInOutBoxId);

        IEnumerable<SMSInOutBoxDetail> GetSimcardBatcthForDelivery(int smsInOutBoxId, int pageIndex, int pageSize);

        IEnumerable<SMSInOutBoxDetail> GetCandooBatcthForDelivery(int smsInOutBoxId, int pageIndex, int pageSize);

        IEnumerable<SMSInOutBoxDetail> GetRpg5000BatcthForDelivery(int smsInOutBoxId, int pageIndex, int pageSize, bool _48HourseDeliveryReport = false);

        /// <summary>
        /// Three batch delivery updates: the first takes only the models, the second adds
        /// serviceName and is48DeliveryReport, and UpdateBatchDeliveryNew takes is48HourDelivery.
        /// Both flags default to false.
        /// </summary>
        bool UpdateBatchDelivery(IEnumerable<BatchDeliveryModel> batchDeliveries);

        bool UpdateBatchDelivery(IEnumerable<BatchDeliveryModel> batchDeliveries, string serviceName, bool is48DeliveryReport = false);

        bool UpdateBatchDeliveryNew(IEnumerable<BatchDeliveryModel> batchDeliveries, bool is48HourDelivery = false);

        void UpdateDeliveryRpg5000ForErrorInSend(int smsInOutBoxId);

        /// <summary>
        /// Maps a long id to a long id; the two lookups after it take a long and return an int.
        /// </summary>
        long GetIdByWebServiceOutboxDetailId(long webServiceOutboxDetailId);

        int GetParentIdBySmsOutboxDetailId(long smsOutboxDetailId);

        int GetSmsInOutBoxIdByRabbitId(long rabbitId);

        (string senderNumber, int deliveryReport) GetSenderAndDeliveryBySmsOutboxDetailId(long smsOutboxDetailId);

        void UpdateDeliveryRpg5000ManyToManyForBlockList(Enums.EntityType entityType, int entityId);

        bool UpdateBatchRefIds(IEnumerable<BatchRefIdModel> batchRefIds);

        /// <summary>
        /// Takes a long array of detail ids and returns an int.
        /// </summary>
        int BulkUpdateResetSendStatus(long[] detailIds);

        /// <summary>
        /// Takes a detail entity and returns an int like the inherited Save, but has no EntityState
        /// argument.
        /// </summary>
        int SaveTest(SMSInOutBoxDetail model);

        /// <summary>
        /// Same parameters and return type as GetCorrespondingAndIntelligentNotSentList.
        /// </summary>
        IEnumerable<CorrespondingAndIntelligentNotSentList> GetCorrespondingAndIntelligentNotSentList_TepmKrmi(Enums.EntityType entityType, int entityId, int count);

        /// <summary>
        /// Keyed by a refId alone, without an outbox id.
        /// </summary>
        void ReUpdateDeliveryStatus(string refId);

        void ResetDeliveryStatusToDefault(int smsInOutBoxId);

        /// <summary>
        /// Returns export rows for one outbox, with no paging arguments.
        /// </summary>
        IEnumerable<SMSIOutBoxDetailsExportToExcelModel> GetAllSMSInOutBoxDetailsRecords(int smsInOutBoxId);

        bool SmsInOutBoxDetailsInDeliveryReportingMode(int smsInOutBoxId);

        bool HasDontGetDeliveryReport(int smsinoutboxId);

        bool DoResetNotSendSmsInOutBoxDetails(int smsInOutBoxId);

        /// <summary>
        /// Takes a DataTable like BulkUpdate_RefId, but returns a bool.
        /// </summary>
        bool UpdateArianTellDeliveryReport(System.Data.DataTable smsDetailsRefIds);

        bool HasAnyDetailsNumber(int smsinoutboxId);

        decimal GetSmsTotalCost(int smsInOutBoxId, decimal mciCost, decimal mtnCost, decimal rightelCost);

        /// <summary>
        /// Takes no arguments, so no outbox id narrows the check.
        /// </summary>
        bool ExistSendingDetails();
    }
}
