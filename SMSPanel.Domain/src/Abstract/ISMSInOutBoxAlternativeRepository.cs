/*
 * Adds one insert that takes an int id and a sender number string and returns a bool.
 */
using SMSPanel.Domain.Models;

namespace SMSPanel.Domain.Abstract
{
    public interface ISMSInOutBoxAlternativeRepository : IRepository<SMSInOutBoxAlternativeSender>
    {
        bool InsertSMSInOutBoxSenderNumbers(int id, string number);
    }
}
