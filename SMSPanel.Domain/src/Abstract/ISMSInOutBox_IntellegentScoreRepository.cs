/*
 * Declares fetching the SMSInOutBox_IntellegentScore row tied to one SMSInOutBox id.
 */
using SMSPanel.Domain.Models;

namespace SMSPanel.Domain.Abstract
{
    public interface ISMSInOutBox_IntellegentScoreRepository : IRepository<SMSInOutBox_IntellegentScore>
    {
        SMSInOutBox_IntellegentScore GetBySMSInOutBoxId(int smsInOutBoxId);
    }
}
