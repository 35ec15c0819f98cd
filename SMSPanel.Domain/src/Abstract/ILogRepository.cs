using SMSPanel.Domain.Models;

namespace SMSPanel.Domain.Abstract
{
    /// <summary>
    /// Repository for log rows; the generic IRepository members are all it needs.
    /// </summary>
    public interface ILogRepository : IRepository<Log>
    {
    }
}
