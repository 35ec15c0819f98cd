/*
 * Contract that adds to IRepository a GetAll method yielding plain strings.
 */
using System.Collections.Generic;
using SMSPanel.Domain.Models;

namespace SMSPanel.Domain.Abstract
{
    public interface IArianTellInvalidWordRepository : IRepository<ArianTellInvalidWord>
    {
        IEnumerable<string> GetAll();
    }
}
