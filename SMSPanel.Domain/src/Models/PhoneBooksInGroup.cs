/*
 * Links one phone book entry to one phone book group, both by ID and through navigation
 * properties.
 */
using SMSPanel.Domain.Abstract;

namespace SMSPanel.Domain.Models
{
    public class PhoneBooksInGroup : CommonModelEntity
    {
        public int ID { get; set; }
        public int PhoneBooks_ID { get; set; }
        public int PhoneBookGroups_ID { get; set; }


        public PhoneBookGroup PhoneBookGroup { get; set; }
        public PhoneBook PhoneBook { get; set; }
    }
}
