/*
 * Contract for Cartable items, built on IRepository. It offers a heavily filtered paged list and
 * status, view, terminate and retrieve updates. It also saves with automatic assignment and looks
 * up a cartable or its id from a line request, panel renewal request or payment.
 */
using SMSPanel.Domain.Enums;
using SMSPanel.Domain.Models;
using System;
using System.Collections.Generic;
using System.Data.Entity;

namespace SMSPanel.Domain.Abstract
{
    public interface ICartableRepository : IRepository<Cartable>
    {
        /// <summary>
        /// User ids arrive as one string; the other arguments filter the page, and
        /// totalRecordsCount comes back through the out parameter.
        /// </summary>
        IEnumerable<CartableList> List(string userIds,CartableInvokeType invokeType, int pageNumber, int pageSize, string query, string senderUserName, DateTime? startDateTime, DateTime? endDateTime, int processType, int taskStatus, CartableStatus cartableStatus, out int totalRecordsCount);

        bool DoChangeStatus(int id, CartableTaskStatus status, string desc);

        bool DoSetViewDateTime(int id);

        bool DoSetTerminateInfo(int id, int terminatorPostId);

        bool DoSetRetriveInfo(int id);

        /// <summary>
        /// Because entityState defaults to Added, callers that omit it save the cartable as a new
        /// entity.
        /// </summary>
        bool DoSaveAndAutoAssgin(Cartable cartable, EntityState entityState = EntityState.Added);

        int GetNewRequestCount(int userId);

        CartableStatus GetLastCartableStatus(int id);

        CartableTaskStatus GetLastTaskStatus(int id);

        Cartable GetByLineRequestId(int lineRequestId);

        int GetIdByLineRequestId(int lineRequestId);

        bool SetReplyHelpfulQuestion(int cartableReplyAndRemindId, bool replyIsHelpful);

        int GetIdByRenewPanelRequestId(int renewPanelRequestId);

        Cartable GetByRenewPanelRequestId(int renewPanelRequestId);

        int GetIdByPaymentId(int paymentId);

        Cartable GetByPaymentId(int paymentId);

        int GetRegisteredBankReceiptCount();
    }
}
