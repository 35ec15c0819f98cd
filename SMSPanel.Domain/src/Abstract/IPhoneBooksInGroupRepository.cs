/*
 * Declares PhoneBooksInGroup link access: lookup by group id and then phone book id, or by phone
 * book id alone. It also declares creating one link from the two ids or many links from a list,
 * and deleting a list of links.
 */
using SMSPanel.Domain.Models;
using System.Collections.Generic;

namespace SMSPanel.Domain.Abstract
{
    public interface IPhoneBooksInGroupRepository : IRepository<PhoneBooksInGroup>
    {
        PhoneBooksInGroup GetByPhoneBookGroup(int phoneBookGroup_Id, int phoneBook_Id);

        PhoneBooksInGroup GetByPhoneBookID(int phoneBook_Id);

        bool Create(int phoneBookGroup_Id, int phoneBook_Id);

        bool Create(List<PhoneBooksInGroup> phoneBooksInGroups);

        bool Delete(List<PhoneBooksInGroup> phoneBooksInGroups);
    }
}
