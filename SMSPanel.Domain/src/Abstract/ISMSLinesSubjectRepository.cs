/*
 * Extends the SMSLinesSubjects repository with subject insert and lookup by title, and a check
 * that a line and subject exist together. It also adds per-user default line lookups, returning
 * number strings or a UserLine, and sender resolution by outbox id.
 */
using SMSPanel.Domain.Models;
using System.Collections.Generic;

namespace SMSPanel.Domain.Abstract
{
    public interface ISMSLinesSubjectRepository : IRepository<SMSLinesSubjects>
    {
        void InsertLineSubject(string title);

        int GetSubjectIdByTitle(string name);

        bool ExistLineAndSubject(string number, string subject, int userId);

        IEnumerable<SMSLinesSubjects> smsLinesSubject(int id);

        string GetCandoolineForUser(int userId);

        string GetArianTellForUser(int userId);

        string GetUserDefaultArianTellNumber(int userId);

        /// <summary>
        /// Unlike the string lookups above it, returns a UserLine entity and also takes a route id.
        /// </summary>
        UserLine GetDefaultSimCardlineEntityForUser(int userId, int smsRouteId);

        /// <summary>
        /// Same shape as ISMSLineRepository.GetSenderNumberInfo: it returns the sender and sets
        /// isSwapOperatorAccount through an out parameter.
        /// </summary>
        string GetSenderNumberUseLineSubject(int smsInOutBoxId, out bool isSwapOperatorAccount);
    }
}
