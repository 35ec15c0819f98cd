/*
 * Repository contract for AddToPhoneBook records, built on IRepository, that adds a filtered list,
 * duplicate checks on title and receiver, and applying and reading contact groups.
 */
using SMSPanel.Domain.Models;
using System.Collections.Generic;

namespace SMSPanel.Domain.Abstract
{
    public interface IAddToPhoneBookRepository : IRepository<AddToPhoneBook>
    {
        /// <summary>
        /// Takes a page number, page size and query text, and hands back a total count through the
        /// out parameter.
        /// </summary>
        IEnumerable<AddToPhoneBookList> List(int userId, int pageNumber, int pageSize, string query, out int totalRecordsCount);

        bool CheckDuplicateTitle(int id, int userId, string title);

        bool CheckDuplicateReceiver(int id, int userId, int? smsLineId, bool isActive);

        bool ApplyPhoneBookGroups(int id,string addToPhoneBookGroupIds, bool isEditMode);

        IEnumerable<int> GetContactGroups(int id);
    }
}
