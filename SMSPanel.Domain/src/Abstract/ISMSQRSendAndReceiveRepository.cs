/*
 * Adds two lookups for SMSQRSendAndReceive: one entity by SMS line and user, and a list per user.
 */
using SMSPanel.Domain.Models;
using System.Collections.Generic;

namespace SMSPanel.Domain.Abstract
{
    public interface ISMSQRSendAndReceiveRepository : IRepository<SMSQRSendAndReceive>
    {
        SMSQRSendAndReceive GetBySmsLineId(int smsLinesId, int userId);

        IEnumerable<SMSQRSendAndReceive> GetSMSQRSendAndReceiveList(int userId);
    }
}
