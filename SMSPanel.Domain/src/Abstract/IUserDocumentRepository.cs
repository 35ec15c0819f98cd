/*
 * User document storage with a query-filtered list per user and a lookup by user id and document
 * type.
 */
using System.Collections.Generic;
using SMSPanel.Domain.Enums;
using SMSPanel.Domain.Models;

namespace SMSPanel.Domain.Abstract
{
    public interface IUserDocumentRepository : IRepository<UserDocument>
    {
        IEnumerable<UserDocument> List(int userId, string query);
        /// <summary>
        /// Returns a single UserDocument for the pair, not a list.
        /// </summary>
        UserDocument GetByUserIdAndDocType(int userId,DocumentType documentType);
    }
}
