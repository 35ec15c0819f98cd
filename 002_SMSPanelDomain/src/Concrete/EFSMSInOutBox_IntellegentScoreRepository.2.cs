using SMSPanel.Domain.Abstract;
using SMSPanel.Domain.Models;
using System.Linq;

namespace SMSPanel.Domain.Concrete
{
    public class EFSMSInOutBox_IntellegentScoreRepository : EFRepository<SMSInOutBox_IntellegentScore>, ISMSInOutBox_IntellegentScoreRepository
    {
        public EFSMSInOutBox_IntellegentScoreRepository(ISmsPanelContext smsPanelContext)
            : base(smsPanelContext)
        {
        }

        public SMSInOutBox_IntellegentScore GetBySMSInOutBoxId(int smsInOutBoxId)
        {
            // First score row for the message id, or null when none exists.
            return context.SMSInOutBox_IntellegentScores.FirstOrDefault(x => x.SMSInOutBox_Id == smsInOutBoxId);
        }
    }
}
