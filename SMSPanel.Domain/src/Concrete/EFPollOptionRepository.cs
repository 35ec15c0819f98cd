/*
 * Queries poll options for a poll and checks two duplicate rules on them: a repeated title, and a
 * second option marked as correct.
 */
namespace SMSPanel.Domain.Concrete
{
    using System.Collections.Generic;
    using System.Data.Entity;
    using System.Linq;
    using Abstract;
    using Models;

    public class EFPollOptionRepository : EFRepository<PollOption>, IPollOptionRepository
    {
        public EFPollOptionRepository(ISmsPanelContext smsPanelContext)
            : base(smsPanelContext)
        {

        }

        /// <summary>
        /// Matches `query` against the trimmed, lowercased reply text, keyword and title, and
        /// against the sender line number. The query string itself is used exactly as passed. A
        /// null or empty query makes the OR true, so every option of the poll comes back, newest
        /// first and untracked.
        /// </summary>
        public IEnumerable<PollOption> List(int pollId, int pageNumber, int pageSize, string query)
        {
            return context
                .PollOptions
                .Where(x => x.Polls_ID == pollId && (x.ReplyText.Trim().ToLower().Contains(query) || x.Keyword.Trim().ToLower().Contains(query) || x.Title.Trim().ToLower().Contains(query)
                || x.SenderLine.Number.Contains(query) || string.IsNullOrEmpty(query)))
                .AsNoTracking()
                .OrderByDescending(x => x.ID);
        }

        public bool CheckDuplicateTitle(int pollId, int id, string title)
        {
            // Any other option (different ID) in the same poll with the same trimmed title counts
            // as a duplicate.
            return context.PollOptions.Any(x => x.ID != id && x.Polls_ID == pollId && string.Equals(x.Title.Trim(), title.Trim()));
        }

        public bool CheckDuplicateCorretOption(int pollId, int id)
        {
            // True when another option in the poll is already marked correct.
            return context.PollOptions.Any(x => x.ID != id && x.Polls_ID == pollId && x.IsCorretOption);
        }
    }
}
