using SMSPanel.Domain.Abstract;
using SMSPanel.Domain.Models;
using System.Collections.Generic;
using System.Linq;

namespace SMSPanel.Domain.Concrete
{
    public class EFScoreRepository : EFRepository<Score>, IScoreRepository
    {
        public EFScoreRepository(ISmsPanelContext smsPanelContext)
            : base(smsPanelContext)
        {
        }

        public IEnumerable<Score> List()
        {
            // Returns the set itself, so every enumeration queries the database and needs the
            // context alive.
            return context.Scores;
        }

        public Score GetByValue(int value)
        {
            // Null when no score has that value.
            return context.Scores.FirstOrDefault(i => i.Value == value);
        }
    }
}
