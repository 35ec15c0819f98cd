/*
 * Declares persistence for intelligent sends, from saving a header and its details out of a named
 * table through status, cost, retry, refund and delivery-report bookkeeping to cancellation. Many
 * members take only the send id and return a count, a decimal cost or a flag. The same table name
 * is accepted by ReadTempTable and SplitTableToBlackAndWhite.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using SMSPanel.Common.Enums;
using SMSPanel.Domain.Concrete;
using SMSPanel.Domain.Enums;
using SMSPanel.Domain.Models;

namespace SMSPanel.Domain.Abstract
{
    public interface IIntelligentSendRepository : IRepository<IntelligentSend>
    {
        IEnumerable<SMSInOutBox> GetSmsInOutBoxById(int id);
        IEnumerable<IntelligentSendList> List(int userId, int pageNumber, int pageSize, string query, out int totalRecordsCount);
        IEnumerable<IntelligentSendDetailList> DetailList(int id, int pageNumber, int pageSize, string query, bool getAll, out int totalRecordsCount);

        /// <summary>
        /// Both Excel-based saves are asynchronous and return an IntelligentSaveResult. They take
        /// the table name, both the original and the final content, the creator IP and a
        /// duplicate-allowance flag. The second also takes an existing intelligentId.
        /// </summary>
        Task<IntelligentSaveResult> IntelligentSendHeaderFromExcelFile(int userId, int senderLineId,DateTime actionDateTime,
            string title,string orginalContent, string content, string tableName,
            string creatorIp, bool allowDuplicate);

        Task<IntelligentSaveResult> IntelligentSendFromExcelFile(int intelligentId,int userId, int senderLineId,DateTime actionDateTime,
            string title, string orginalContent, string content, string tableName,
            string creatorIp, bool allowDuplicate);

        void UpdateIntelligentTelecomBlackListNumbersCount(int id, int count);
        /// <summary>
        /// When omitted, description defaults to null.
        /// </summary>
        void UpdateStatus(int id, SMSStatus status, string description = null);
        decimal GetSmsPriceCost(int id);

        int GetFailedDetailsCount(int id);

        int GetNotSentDetailsCount(int id);

        decimal GetFailedSmsCost(int id);

        decimal GetNotSentDetailsCost(int id);

        int UpdateRetry(int id);

        /// <summary>
        /// Blocked cost and blocked count each take the same refund cost type and SMS route beside
        /// the send id.
        /// </summary>
        decimal GetBlockedDetailsCost(int id, TariffPriceRefundCostType refundCostType, SMSRoutes smsRoutes);

        int GetBlockedDetailsCount(int id, TariffPriceRefundCostType refundCostType, SMSRoutes smsRoutes);

        /// <summary>
        /// When only the id is passed, isDone defaults to true.
        /// </summary>
        bool SetRefundProcess(int id, bool isDone = true);

        bool DeliveryReportIsDone(int id);

        void SetDeliveryReportRequest(int id, bool deliveryReportRequested);

        bool Cancel(int id);

        bool DetailsCostIsDoneRight(int id);

        bool DecreaseCostIsDone(int id);

        bool SetDecreaseCostIsDone(int id);

        /// <summary>
        /// Returns detail id and mobile pairs for one send and reference id.
        /// </summary>
        IEnumerable<SmsOutboxDetailIdAndMobileModel> GetRahyabSentAndNotDeliveredByRefId(int intelligentSendId,
            string refId);

        void DoManualRollbackSmsInOutBoxDetails(int id);

        int CheckIntelligentSendRefundIsDone(int id);
        void UpdateBatchSlsDeliveryForNoCredit(int id, string refId, int delivery);
        /// <summary>
        /// Returns a flag for the send and route, and passes a message out through errorMessage.
        /// </summary>
        bool ExistsRefundInDeliveryReport(int id, SMSRoutes smsRouteId, out string errorMessage);
        /// <summary>
        /// Takes a table name and a list of black numbers to split that table by.
        /// </summary>
        void SplitTableToBlackAndWhite(string tableName, List<string> blackNumbers);

        IEnumerable<string> ReadTempTable(string tableName);

        /// <summary>
        /// Both calc-cost listings take a batchCount, one with a user id and one with a send id.
        /// </summary>
        IEnumerable<IntelligentSendWaitForClacCostList> GetWaitForClacCostList(int userId, int batchCount);
        IEnumerable<Concrete.IntelligentSendDetailListForCalcCost> GetDetailListForCalcCost(int id, int batchCount);

        bool UpdateSimCardSmsProvider(int id, SimCardSmsProvider smsProvider);

        bool HasDublicateContent(int id);
    }
}
