/*
 * Adds a listing of events for one phone book and a duplicate check by record id, phone book and
 * event type.
 */
using System.Collections.Generic;
using SMSPanel.Domain.Enums;

namespace SMSPanel.Domain.Abstract
{
    public interface IPhoneBookEventRepository : IRepository<Models.PhoneBookEvent>
    {
        IEnumerable<Models.PhoneBookEvent> List(int phoneBookId);
        bool CheckDuplicate(int id,int phoneBookId,PhoneBookEventType phoneBookEventType);

    }
}
