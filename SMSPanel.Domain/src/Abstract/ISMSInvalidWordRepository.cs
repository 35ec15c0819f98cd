/*
 * Extends the SMSInvalidWord repository with query listing, extraction of words from message
 * content either per user or for definite blocking, removal by an ids string, and insert of words
 * with two flags.
 */
using SMSPanel.Domain.Models;
using System.Collections.Generic;

namespace SMSPanel.Domain.Abstract
{
    public interface ISMSInvalidWordRepository : IRepository<SMSInvalidWord>
    {
        IEnumerable<SMSInvalidWord> List(string query);

        IEnumerable<string> ExtractInvalidWords(int userId, string content);

        /// <summary>
        /// Both ids here and words in SMSInvalidWordsInsert are single strings, so several values
        /// travel joined in one argument; Remove returns an int.
        /// </summary>
        int Remove(string ids);

        bool SMSInvalidWordsInsert(string words, bool blockDefinitely, bool isActive);

        IEnumerable<string> ExtractDefinitelyBlockedWords(string content);
    }
}
