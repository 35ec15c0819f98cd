/*
 * Declares storage for special number lists of a user, including black lists. It covers paged
 * listing, removal, number lookup by list and number type, and bulk loading of numbers from files
 * or sequences.
 */
using System.Collections.Generic;
using SMSPanel.Domain.Enums;
using SMSPanel.Domain.Models;

namespace SMSPanel.Domain.Abstract
{
    public interface ISpecialListRepository : IRepository<SpecialList>
    {
        IEnumerable<SpecialListList> List(int userId, int pageNumber, int pageSize, string query, out int totalRecordsCount);
        int Remove(string ids);

        /// <summary>
        /// One form fetches numbers for a single list id, the other for every list of a user id.
        /// Both filter by list type and number type.
        /// </summary>
        string GetNumbers(int id, SpecialListType listType, SpecialListNumberType numberType);

        string GetUserNumbers(int userId, SpecialListType listType, SpecialListNumberType numberType);

        IEnumerable<string> GetNumbersInBlackList(int userId, string numbers);

        /// <summary>
        /// Reads receive and send numbers from two text file paths, splitting fields with the given
        /// terminator.
        /// </summary>
        bool BulkInsertNumbersFromFile(int specialListId, string creatorIp, string receiveNumbersTextFilePath, string sendNumbersTextFilePath, string textFieldTerminator);

        bool AddNumbersToBlackList(int specialListId, IEnumerable<string> numbers, string ip);

        void AddToSpecialList(int specialListId, SpecialListNumberType specialListType, string number);
    }
}
