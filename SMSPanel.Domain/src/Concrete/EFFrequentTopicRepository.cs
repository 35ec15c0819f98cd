/*
 * Reads and deletes one user's frequent topics, the stored title and text pairs, on the context
 * that the EFRepository base holds. List filters one creator's rows by a lowered search text.
 * GetUserFrequentTopics turns the active rows for one send type into a title-to-text map. Remove
 * deletes by a comma-separated id string through parameterized SQL.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.SqlClient;
using System.Linq;
using SMSPanel.Domain.Abstract;
using SMSPanel.Domain.Enums;
using SMSPanel.Domain.Helpers;
using SMSPanel.Domain.Models;

namespace SMSPanel.Domain.Concrete
{
    public class EFFrequentTopicRepository : EFRepository<FrequentTopic>, IFrequentTopicRepository
    {
        public EFFrequentTopicRepository(ISmsPanelContext smsPanelContext)
            : base(smsPanelContext)
        {
        }

        public IEnumerable<FrequentTopic> List(int userId, string query)
        {
            // A null or empty query becomes "", which the filter below reads as match everything.
            // Any other query goes through RemoveInvalidChar, is lowered, and is matched within
            // the lowered Title or Text, highest ID first.
            query = !string.IsNullOrEmpty(query) ? query.RemoveInvalidChar().ToLower() : "";
            return context.FrequentTopics.AsNoTracking()
                          .Where(x => x.Users_ID_Creator == userId &&
                                      (query == "" || x.Title.ToLower().Contains(query) || x.Text.ToLower().Contains(query)))
                          .OrderByDescending(x => x.ID).ToList();
        }

        /// <summary>
        /// The user's active topics offered for the given send type, plus (by default) the user's
        /// active topics of the Public type. Title to text; a repeated title keeps its first text.
        /// </summary>
        public Dictionary<string, string> GetUserFrequentTopics(int userId, FrequentTopicUsedForType frequentTopicUsedForType, bool allowReturnPublicType = true)
        {
            // Grouping runs in memory after ToList. Without it, ToDictionary would throw on a
            // title that two rows share.
            return context.FrequentTopics.AsNoTracking()
                          .Where(x => x.Users_ID_Creator == userId && x.IsActive &&
                                      (x.UsedForType == frequentTopicUsedForType ||
                                       (allowReturnPublicType && x.UsedForType == FrequentTopicUsedForType.Public)))
                          .OrderBy(x => x.Title)
                          .Select(x => new UserFrequentTopic { Title = x.Title, Text = x.Text })
                          .ToList()
                          .GroupBy(x => x.Title)
                          .ToDictionary(x => x.Key, x => x.First().Text);
        }

        public int Remove(string ids)
        {
            var idPrms = new List<object>();
            var idNames = new List<string>();
            // Example: " 3, x,'7',," splits into " 3", " x" and "'7'". Spaces and single quotes
            // are trimmed and x fails to parse and is skipped, so 3 and 7 become @id0 and @id1.
            foreach (var value in (ids ?? string.Empty).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                int id;
                if (!int.TryParse(value.Trim(' ', '\''), out id))
                {
                    continue;
                }

                var name = "id" + idPrms.Count;
                idNames.Add("@" + name);
                idPrms.Add(new SqlParameter { ParameterName = name, Value = id });
            }

            if (!idNames.Any())
            {
                return 0;
            }

            // For the example the command is "delete dbo.FrequentTopics where ID in (@id0, @id1)
            // select @@ROWCOUNT", and its single value is the number of rows deleted. Ids with no
            // row add nothing to it.
            string sql = $"delete dbo.FrequentTopics where ID in ({string.Join(", ", idNames)}) select @@ROWCOUNT";
            return context.Database.SqlQuery<int>(sql, idPrms.ToArray()).SingleOrDefault();
        }
    }
}
