/*
 * Extends the Secretary repository with paged listing and two duplicate checks that take the
 * record's id and a user id.
 */
using SMSPanel.Domain.Models;
using System.Collections.Generic;

namespace SMSPanel.Domain.Abstract
{
    public interface ISecretaryRepository : IRepository<Secretary>
    {
        IEnumerable<SecretaryList> List(int userId, int pageNumber, int pageSize, string query, out int totalRecordsCount);

        bool CheckDuplicateTitle(int id, int userId, string title);

        /// <summary>
        /// smsLineId is nullable; isActive is passed in as well.
        /// </summary>
        bool CheckDuplicateReceiver(int id, int userId, int? smsLineId, bool isActive);
    }
}
