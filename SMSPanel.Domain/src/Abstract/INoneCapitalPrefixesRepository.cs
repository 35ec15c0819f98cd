using SMSPanel.Domain.Models;

namespace SMSPanel.Domain.Abstract
{
    /// <summary>
    /// Repository for the prefixes that are removed when they have no capital letter; the generic
    /// IRepository members are all it needs.
    /// </summary>
    public interface INoneCapitalPrefixesRepository : IRepository<NoneCapitalPrefixes>
    {
    }
}
