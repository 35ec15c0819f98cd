/*
 * Lists and looks up sign-up emails stored for coming-soon items, using Entity Framework queries
 * that are built up step by step and run once at the end.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SMSPanel.Common;
using SMSPanel.Domain.Abstract;
using SMSPanel.Domain.Enums;
using SMSPanel.Domain.Models;

namespace SMSPanel.Domain.Concrete
{
    public class EFComingSoonEmailRepository : EFRepository<ComingSoonEmail>, IComingSoonEmailRepository
    {
        public EFComingSoonEmailRepository(ISmsPanelContext smsPanelContext)
            : base(smsPanelContext)
        {
        }

        /// <summary>
        /// Emails that contain the query, of the item named by group when it names one, newest
        /// first.
        /// </summary>
        public IEnumerable<ComingSoonEmail> ListComingSoonEmails(int userId, string query, string group)
        {
            // Filters are added to this query only when given, so the database runs one combined
            // query.
            var emails = context.ComingSoonEmails.AsQueryable();
            if (!string.IsNullOrEmpty(query))
                emails = emails.Where(x => x.Email.Contains(query));
            ComingSoonEmailItemType item;
            // A null, empty or unknown group fails to parse and leaves the list unfiltered. A
            // numeric string parses even if no item has that value.
            if (Enum.TryParse(group, out item))
                emails = emails.Where(x => x.Item == item);
            return emails.OrderByDescending(x => x.Date).ToList();
        }

        public ComingSoonEmail GetByEmail(string email)
        {
            // Only the argument is trimmed, so a stored email with spaces around it will not
            // match.
            return context.ComingSoonEmails.FirstOrDefault(x => x.Email == email.Trim());
        }
    }
}
