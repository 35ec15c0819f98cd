/*
 * Adds to the generic repository a listing filtered by user id and query text.
 */
using System.Collections.Generic;

namespace SMSPanel.Domain.Abstract
{
    public interface IIrancellBTSRepository : IRepository<Models.IrancellBTS>
    {
        IEnumerable<Models.IrancellBTS> List(int userId, string query);
    }
}
