using SMSPanel.Domain.Models;
using System.Collections.Generic;

namespace SMSPanel.Domain.Abstract
{
    /// <summary>
    /// Contract for BedehkaranInformation records: lookup by user, a paged listing that reports the
    /// total through an out parameter, and a debt check.
    /// </summary>
    public interface IBedehkaranInformationRepository : IRepository<BedehkaranInformation>
    {
        BedehkaranInformation GetByUserId(int userId);

        IEnumerable<BedehkaranInformation> GetAll(int pageSize, int pageIndex, out int totalRecord);

        bool DoesUserHaveDebt(int userId);
    }
}
