/*
 * Manages phone book–group link rows through the inherited context. Single lookups use no-tracking
 * queries. One Create overload only stages the add. The list Create and Delete each save in a
 * single SaveChanges call and turn any exception into false.
 */
namespace SMSPanel.Domain.Concrete
{
    using Abstract;
    using Models;
    using System;
    using System.Collections.Generic;
    using System.Data.Entity;
    using System.Linq;

    public class EFPhoneBooksInGroupRepository : EFRepository<PhoneBooksInGroup>, IPhoneBooksInGroupRepository
    {
        public EFPhoneBooksInGroupRepository(ISmsPanelContext smsPanelContext)
            : base(smsPanelContext)
        {
        }

        public PhoneBooksInGroup GetByPhoneBookGroup(int phoneBookGroup_Id, int phoneBook_Id)
        {
            // Returns the first link for that group and phone book pair, or null. The result is
            // not tracked, so Delete can attach its own instance with the same key.
            return context.PhoneBooksInGroups.AsNoTracking().FirstOrDefault(x => x.PhoneBooks_ID == phoneBook_Id && x.PhoneBookGroups_ID == phoneBookGroup_Id);
        }

        public PhoneBooksInGroup GetByPhoneBookID(int phoneBook_Id)
        {
            return context.PhoneBooksInGroups.AsNoTracking().FirstOrDefault(x => x.PhoneBooks_ID == phoneBook_Id);
        }

        public bool Create(int phoneBookGroup_Id, int phoneBook_Id)
        {
            try
            {
                // This overload only adds the link to the context and does not save. True means
                // the add was staged, and a later SaveChanges is needed to store it.
                context.PhoneBooksInGroups.Add(new PhoneBooksInGroup { PhoneBookGroups_ID = phoneBookGroup_Id, PhoneBooks_ID = phoneBook_Id });
                return true;
            }
            catch (Exception e)
            {
                return false;
            }
        }

        public bool Create(List<PhoneBooksInGroup> phoneBooksInGroups)
        {
            try
            {
                context.PhoneBooksInGroups.AddRange(phoneBooksInGroups);
                // Every link in the list is inserted by this one SaveChanges call.
                context.SaveChanges();
                return true;
            }
            catch (Exception e)
            {
                return false;
            }
        }

        public bool Delete(List<PhoneBooksInGroup> phoneBooksInGroups)
        {
            try
            {
                foreach (var phoneBooksInGroup in phoneBooksInGroups)
                {
                    // The stored row's key is copied onto the caller's object so EF can delete by
                    // ID. If no stored row matches, the lookup returns null and this line throws.
                    // The method then returns false, and nothing is saved.
                    phoneBooksInGroup.ID = GetByPhoneBookGroup(phoneBooksInGroup.PhoneBookGroups_ID, phoneBooksInGroup.PhoneBooks_ID).ID;
                    context.Entry(phoneBooksInGroup).State = EntityState.Deleted;
                }
                // One SaveChanges call issues all the deletes. EF runs it in a single transaction.
                context.SaveChanges();
                return true;
            }
            catch (Exception e)
            {
                return false;
            }
        }
    }
}
