/*
 * Declares listing all Score entries and finding one Score by its value.
 */
using SMSPanel.Domain.Models;
using System.Collections.Generic;

namespace SMSPanel.Domain.Abstract
{
    public interface IScoreRepository : IRepository<Score>
    {
        IEnumerable<Score> List();

        Score GetByValue(int value);
    }
}
