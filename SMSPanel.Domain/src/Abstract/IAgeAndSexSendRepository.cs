/*
 * Contract for AgeAndSexSend storage, built on IRepository. It adds listing by user, SMS route and
 * query text, deletion from one id string, bulk message-status updates, operator SMS id lookups
 * and a confirmer post lookup.
 */
using SMSPanel.Common.Enums;
using SMSPanel.Domain.Entities;
using SMSPanel.Domain.Models;
using System.Collections.Generic;

namespace SMSPanel.Domain.Abstract
{
    public interface IAgeAndSexSendRepository : IRepository<AgeAndSexSend>
    {

        IEnumerable<AgeAndSexSend> List(int userId, SMSRoutes smsRoute, string query);

        string Delete(string ids);

        void UpdateMessageStatus(IEnumerable<SLSMessagesStatus> updateMessageList);

        List<AgeAndSexSendOperatorSmsIdList> GetOperatorSmsIdList(IEnumerable<int> ids);

        int GetConfirmerPostId(int topParentUserId);
    }
}
