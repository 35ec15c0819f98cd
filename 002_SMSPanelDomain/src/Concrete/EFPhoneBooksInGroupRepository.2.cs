using System;
using System.Collections.Generic;
using System.Linq;
using SMSPanel.Domain.Abstract;
using SMSPanel.Domain.Helpers;
using SMSPanel.Domain.Models;

namespace SMSPanel.Domain.Concrete
{
    public class EFPhoneBooksInGroupRepository : EFRepository<PhoneBooksInGroup>, IPhoneBooksInGroupRepository
    {
        public EFPhoneBooksInGroupRepository(ISmsPanelContext smsPanelContext)
            : base(smsPanelContext)
        {
        }

        /// <summary>
        /// Null when the phone book is not linked to that group.
        /// </summary>
        public PhoneBooksInGroup GetByPhoneBookGroup(int phoneBookGroup_Id, int phoneBook_Id)
        {
            return context.PhoneBooksInGroups.FirstOrDefault(i => i.PhoneBookGroup_Id == phoneBookGroup_Id && i.PhoneBook_Id == phoneBook_Id);
        }

        public PhoneBooksInGroup GetByPhoneBookID(int phoneBook_Id)
        {
            // First link for the phone book in any group, or null.
            return context.PhoneBooksInGroups.FirstOrDefault(i => i.PhoneBook_Id == phoneBook_Id);
        }

        /// <summary>
        /// Errors are logged and reported as false rather than thrown.
        /// </summary>
        public bool Create(int phoneBookGroup_Id, int phoneBook_Id)
        {
            try
            {
                PhoneBooksInGroup phoneBooksInGroup = new PhoneBooksInGroup { PhoneBookGroup_Id = phoneBookGroup_Id, PhoneBook_Id = phoneBook_Id };

                context.PhoneBooksInGroups.Add(phoneBooksInGroup);

                return context.SaveChanges() > 0;
            }
            catch (Exception ex)
            {
                Helper.LogException(ex);
                return false;
            }
        }

        public bool Create(List<PhoneBooksInGroup> phoneBooksInGroups)
        {
            foreach (PhoneBooksInGroup phoneBooksInGroup in phoneBooksInGroups)
            {
                context.PhoneBooksInGroups.Add(phoneBooksInGroup);
            }

            // One SaveChanges covers the whole list. An empty list writes nothing and returns
            // false. Exceptions propagate, unlike the single-link overload.
            return context.SaveChanges() > 0;
        }

        public bool Delete(List<PhoneBooksInGroup> phoneBooksInGroups)
        {
            foreach (PhoneBooksInGroup phoneBooksInGroup in phoneBooksInGroups)
            {
                // Each item must be tracked by this context; EF6 Remove throws for detached
                // entities.
                context.PhoneBooksInGroups.Remove(phoneBooksInGroup);
            }

            return context.SaveChanges() > 0;
        }
    }
}
