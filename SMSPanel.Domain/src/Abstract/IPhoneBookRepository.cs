/*
 * Declares contact storage: paged and export listings, number selection by roots and nodes,
 * validation of single numbers, Excel import and quick add of typed numbers. It also links
 * contacts to groups and birthday events and looks up existing contacts. Bulk inserts report their
 * outcome only through out parameters: inserted numbers and ids, counts and an error message.
 */
using SMSPanel.Domain.Enums;
using System.Collections.Generic;

namespace SMSPanel.Domain.Abstract
{
    public interface IPhoneBookRepository : IRepository<Models.PhoneBook>
    {
        IEnumerable<Models.PhoneBookList> List(int userId, 
            ContactType contactType,int phoneBookGroupId, 
            string query, int pageNumber, int pageSize, 
            out int totalRecordsCount);

        IEnumerable<Models.PhoneBookListForExportToExcel> GetListForExportToExcel(int userId,ContactType contactType,
            int phoneBookGroupId,string query);

        /// <summary>
        /// Takes sequences of root and node strings and returns the matching numbers for a contact
        /// type.
        /// </summary>
        IEnumerable<string> GetNumbersByRootAndNodes(ContactType contactType, 
            IEnumerable<string> roots, IEnumerable<string> nodes);

        /// <summary>
        /// Returns an int and passes errorMessage out. rewriteWhenDuplicate and
        /// ignoreWhenExistInOtherGroup tell how a number already present is handled.
        /// </summary>
        int ValidateMobileNumber(int id,int userId,
            ContactType contactType,string phoneBookGroupIds,string mobileNumber, 
            bool rewriteWhenDuplicate, bool ignoreWhenExistInOtherGroup, out string errorMessage);

        /// <summary>
        /// Group ids come as one string. Besides the inserted count, the counts split the total
        /// into correct, incorrect and duplicated records.
        /// </summary>
        bool InsertFromExcelFile(int userId, ContactType contactType, string phoneBookGroupIds, bool rewriteWhenDuplicate,
            bool ignoreWhenExistInOtherGroup, string ip, string excelFileName, out IEnumerable<string> insertedNumbers,
            out IEnumerable<int> insertedPhoneBookIds, out int insertedRecordCount, out int totalRecordCount, out int correctRecordCount,
            out int inCorrectRecordCount, out int duplicatedRecordCount, out string errorMessage);
        bool ImportExcelFileFromOldPanel(int userId, string excelFileName, string creatorIp,
            out int insertedRecordCount, out string errorMessage);
        IEnumerable<Models.PhoneBookTreeList> GetPhoneBookListByGroup(int phoneBookGroupId, ContactType contactType);

        bool ExistsContact(int userId, string mobileNumber, ContactType contactType, out int phoneBookId);
        bool ApplyContactToGroups(int id,string phoneBookGroupIds,bool isEditMode);
        bool ApplyContactBirthDateToEvents(int id, System.DateTime birthDate);
        IEnumerable<int> GetContactGroups(int id);

        /// <summary>
        /// Takes several ids in one string and returns an int.
        /// </summary>
        int Remove(string ids);

        /// <summary>
        /// Adds numbers given as one string to the listed groups, with the same insertion outputs
        /// as the Excel import.
        /// </summary>
        bool QuickAddNumbers(int userId, ContactType contactType, string phoneBookNumbers, string phoneBookGroupIds,
           bool ignoreWhenExistInOtherGroup, string ip, out IEnumerable<string> insertedNumbers,
           out IEnumerable<int> insertedPhoneBookIds, out int insertedRecordCount, out string errorMessage);

        /// <summary>
        /// Unlike the earlier overload, this one also passes out the group id, and contactType
        /// defaults to PhoneBook.
        /// </summary>
        bool ExistsContact(int userId, string mobileNumber, out int phoneBookGroupId, out int phoneBookId, ContactType contactType = ContactType.PhoneBook);
    }
}
