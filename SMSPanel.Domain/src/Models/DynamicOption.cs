/*
 * Self-referencing tree of lookup values, each tied to a DynamicOptionType and optionally to a
 * parent option through DynamicOptions_ID. Besides Children, the option holds paired States/Cities
 * collections of phone books, users and IrancellBTS records that point at it. IrancellBTS, for
 * example, picks one option as its state and another as its city and combines their titles into
 * its Location. Audit fields record who created and last changed the option, when, and from which
 * IP. DynamicOptionKeyValue carries only an ID and a Title.
 */
using SMSPanel.Domain.Abstract;
using System;
using System.Collections.Generic;

namespace SMSPanel.Domain.Models
{
    public class DynamicOption : CommonModelEntity
    {
        /// <summary>
        /// Every navigation collection starts as an empty list, so Children and the back-reference
        /// lists of a new option can be enumerated or added to without null checks.
        /// </summary>
        public DynamicOption()
        {
            Children = new List<DynamicOption>();
            PhoneBookStates = new List<PhoneBook>();
            PhoneBookCities = new List<PhoneBook>();
            UserStates = new List<User>();
            UserCities = new List<User>();
            IrancellBTSStates = new List<IrancellBTS>();
            IrancellBTSCities = new List<IrancellBTS>();
        }
        public int ID { get; set; }
        public int DynamicOptionTypes_ID { get; set; }
        /// <summary>
        /// Nullable, so an option may stand without a parent. Parent is the navigation to the
        /// option above it.
        /// </summary>
        public int? DynamicOptions_ID { get; set; }
        public string Title { get; set; }
        public string UserTitle { get; set; }
        public bool UseUserTitle { get; set; }
        public bool IsReadOnly { get; set; }
        public bool IsVisible { get; set; }
        public bool IsDefault { get; set; }
        public int Order { get; set; }
        /// <summary>
        /// Audit data: creator and last-changer user IDs, reached through Creator and LastChanger,
        /// plus their timestamps and client IP strings.
        /// </summary>
        public int Users_ID_Creator { get; set; }
        public int Users_ID_LastChanger { get; set; }
        public DateTime CreateDateTime { get; set; }
        public DateTime LastChangeDateTime { get; set; }
        public string CreatorIP { get; set; }
        public string LastChangerIP { get; set; }

        #region Relations
        public virtual DynamicOption Parent { get; set; }
        public virtual DynamicOptionType DynamicOptionType { get; set; }
        public virtual User Creator { get; set; }
        public virtual User LastChanger { get; set; }

        public virtual ICollection<DynamicOption> Children { get; set; }
        public virtual ICollection<PhoneBook> PhoneBookStates { get; set; }
        public virtual ICollection<PhoneBook> PhoneBookCities { get; set; }
        public virtual ICollection<User> UserStates { get; set; }
        public virtual ICollection<User> UserCities { get; set; }
        public virtual ICollection<IrancellBTS> IrancellBTSStates { get; set; }
        public virtual ICollection<IrancellBTS> IrancellBTSCities { get; set; }
        #endregion Relations
    }

    /// <summary>
    /// Holds only ID and Title, with none of the relations or audit fields of DynamicOption.
    /// </summary>
    public class DynamicOptionKeyValue
    {
        public int ID { get; set; }
        public string Title { get; set; }
    }
}
