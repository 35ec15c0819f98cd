/*
 * Looks up the SMSInOutBox_IntellegentScore row for one SMSInOutBoxId through the shared context
 * given to the EFRepository base.
 */
#region using

using System.Linq;
using SMSPanel.Domain.Abstract;
using SMSPanel.Domain.Models;

#endregion

namespace SMSPanel.Domain.Concrete
{
    public class EFSMSInOutBox_IntellegentScoreRepository : EFRepository<SMSInOutBox_IntellegentScore>,
                                                            ISMSInOutBox_IntellegentScoreRepository
    {
        public EFSMSInOutBox_IntellegentScoreRepository(ISmsPanelContext smsPanelContext) : base(smsPanelContext)
        {
        }

        public SMSInOutBox_IntellegentScore GetBySMSInOutBoxId(int smsInOutBoxId)
        {
            // AsNoTracking leaves the entity detached from the context; the result is null when no
            // row matches, and the first match when several do.
            return context.SMSInOutBox_IntellegentScores.AsNoTracking().FirstOrDefault(i => i.SMSInOutBoxId == smsInOutBoxId);
        }
    }
}
