/*
 * Contract for CorrespondingSend batches and their detail rows, built on IRepository. Batches can
 * be created from an imported table, a web service call or a RabbitMq message. Each creation path
 * returns a bool and reports the new id and any error text through out parameters. Later calls
 * track cost calculation, counts and costs of failed, unsent and blocked details, refunds,
 * delivery reports, retries and cancellation. Telecom black-listed numbers can be moved into a
 * newly generated batch.
 */
using SMSPanel.Common.Enums;
using SMSPanel.Domain.Concrete;
using SMSPanel.Domain.Entities;
using SMSPanel.Domain.Models;
using System;
using System.Collections.Generic;
using System.Data;

namespace SMSPanel.Domain.Abstract
{
    public interface ICorrespondingSendRepository : IRepository<CorrespondingSend>
    {
        bool CorrespondingSend_UpdateTelecomBlackListStatus(int id, IEnumerable<string> numbers);

        IEnumerable<SMSInOutBox> GetSmsInOutBoxById(int id);

        IEnumerable<CorrespondingSendList> List(int userId, int pageNumber, int pageSize, string query, out int totalRecordsCount);

        IEnumerable<CorrespondingSendDetailList> DetailList(int id, int pageNumber, int pageSize, string query, bool getAll, out int totalRecordsCount);

        /// <summary>
        /// Takes the sender line, status, action time, title, table name, creator IP and a
        /// duplicate flag. The outcome comes back as the bool plus correspondingSendId and
        /// errorMessage.
        /// </summary>
        bool CorrespondingSendFromExcelFile(int userId, int senderLineId, SMSPanel.Domain.Enums.SMSStatus status, DateTime actionDateTime, string title, string tableName, string creatorIp, bool allowDuplicate, out int correspondingSendId, out string errorMessage);

        /// <summary>
        /// Because description defaults to null, callers can change only the status.
        /// </summary>
        void UpdateStatus(int id, SMSPanel.Domain.Enums.SMSStatus status, string description = null);

        IEnumerable<CorrespondingSendDetailListForCalcCost> GetDetailListForCalcCost(int id, int batchCount);

        bool CalcSmsCostIsDone(int id);

        int GetFailedDetailsCount(int id);

        int GetNotSentDetailsCount(int id);

        decimal GetFailedSmsCost(int id);

        decimal GetNotSentDetailsCost(int id);

        int UpdateRetry(int id);

        /// <summary>
        /// The blocked count, like the blocked cost below, is narrowed by refund cost type and SMS
        /// route.
        /// </summary>
        int GetBlockedDetailsCount(int id, TariffPriceRefundCostType refundCostType, SMSRoutes smsRoutes);

        decimal GetBlockedDetailsCost(int id, TariffPriceRefundCostType refundCostType, SMSRoutes smsRoutes);

        /// <summary>
        /// Because isDone defaults to true, a call with only the id marks the refund process done.
        /// </summary>
        bool SetRefundProcess(int id, bool isDone = true);

        bool DeliveryReportIsDone(int id);

        void SetDeliveryReportRequest(int id, bool deliveryReportRequested);

        bool Cancel(int id);

        /// <summary>
        /// Per-number costs come in a DataTable, and the new batch id and error text return through
        /// out parameters.
        /// </summary>
        bool CorrespondingSendFromWebService(int userId, string senderNumber, string creatorIp, DataTable mobileMessageCosts, out int correspondingSendId, out string errorMessage);

        /// <summary>
        /// Has the same shape as the web service path, plus a long rabbitId.
        /// </summary>
        bool CorrespondingSendFromRabbitMq(int userId, long rabbitId, string senderNumber, string creatorIp, DataTable mobileMessageCosts, out int correspondingSendId, out string errorMessage);

        IEnumerable<SmsInOutBoxDetailDeliveryAndNumber> GetSmsInOutBoxDetailDeliveryAndNumber(int id);

        bool DetailsCostIsDoneRight(int id);

        bool DecreaseCostIsDone(int id);

        bool SetDecreaseCostIsDone(int id);

        IEnumerable<string> GetNumbers(int id);

        /// <summary>
        /// Builds a new batch for the given numbers at actionDateTime and returns its id through
        /// newCorrespondingId. A flag chooses sending through the service line.
        /// </summary>
        bool GenerateNewForSendTelecomBlackList(int id, DateTime actionDateTime, IEnumerable<string> numbers, bool sendBlackListViaServiceLine, out int newCorrespondingId);

        IEnumerable<SmsOutboxDetailIdAndMobileModel> GetRahyabSentAndNotDeliveredByRefId(int correspondingSendId,string refId);

        void DoManualRollbackSmsInOutBoxDetails(int id);

        int CheckCorrespondingSendRefundIsDone(int id);
        void UpdateBatchSlsDeliveryForNoCredit(int id, string refId, int delivery);

        /// <summary>
        /// Pairs the bool result with errorMessage through an out parameter.
        /// </summary>
        bool ExistsRefundInDeliveryReport(int id, SMSRoutes smsRouteId, out string errorMessage);

        void ChangeSender(int itemId, string newSenderNumber);

        bool HasDublicateContent(int id);
    }
}
