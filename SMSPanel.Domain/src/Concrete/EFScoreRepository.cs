/*
 * Lists scores through a stored procedure and finds a single score by its level.
 */
namespace SMSPanel.Domain.Concrete
{
    using Abstract;
    using Models;
    using System.Collections.Generic;
    using System.Linq;

    public class EFScoreRepository : EFRepository<Score>, IScoreRepository
    {
        public EFScoreRepository(ISmsPanelContext smsPanelContext)
            : base(smsPanelContext)
        {
        }

        public IEnumerable<Score> List()
        {
            // The raw query is returned unexecuted, so the procedure runs each time the result is
            // enumerated.
            return context.Database.SqlQuery<Score>("dbo.uspScores_List");
        }

        public Score GetByValue(int value)
        {
            // Returns the first untracked score with that level, or null if none matches.
            return context.Scores.AsNoTracking().Where(x => x.ScoreLevel == value).FirstOrDefault();
        }
    }
}
