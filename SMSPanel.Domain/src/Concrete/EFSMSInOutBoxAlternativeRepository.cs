/*
 * Stores an alternative sender number for an in/out box message, either updating the existing
 * record for that message id or adding a new one. It reports true when the save writes rows.
 */
using SMSPanel.Domain.Abstract;
using SMSPanel.Domain.Models;
using System.Data.Entity;
using System.Linq;

namespace SMSPanel.Domain.Concrete
{
    public class EFSMSInOutBoxAlternativeRepository : EFRepository<SMSInOutBoxAlternativeSender>, ISMSInOutBoxAlternativeRepository
    {
        public EFSMSInOutBoxAlternativeRepository(ISmsPanelContext smsPanelContext)
            : base(smsPanelContext)
        {
        }

        public bool InsertSMSInOutBoxSenderNumbers(int id, string number)
        {
            // Only the first record matching the id is changed.
            SMSInOutBoxAlternativeSender targetAlternativeSender = context.sMSInOutBoxAlternativeSenders.FirstOrDefault(f => f.SMSInOutBoxId == id);
            if (targetAlternativeSender != null)
            {
                targetAlternativeSender.SenderNumber = number;
                // The method returns true only if SaveChanges affects at least one row. An update
                // that EF does not see as a change reports false.
                if (context.SaveChanges() > 0)
                {
                    return true;
                }
                return false;
            }

            SMSInOutBoxAlternativeSender newAlternativeSender = new SMSInOutBoxAlternativeSender
            {
                SMSInOutBoxId = id,
                SenderNumber = number
            };

            // New records go through the base class Save with EntityState.Unchanged, and success
            // again means a positive count.
            if (Save(newAlternativeSender, EntityState.Unchanged) > 0)
            {
                return true;
            }
            return false;
        }
    }
}
