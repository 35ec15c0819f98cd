/*
 * Models a hierarchy of phone book groups: each group may point to a parent through a nullable key
 * and holds collections of the features and users attached to it, plus audit fields.
 * PhoneBookGroupList is a lighter row shape for listing groups, with a member count in place of
 * navigation data.
 */
using SMSPanel.Common;
using SMSPanel.Common.Enums;
using SMSPanel.Domain.Abstract;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using SMSPanel.Domain.Enums;

namespace SMSPanel.Domain.Models
{
    public class PhoneBookGroup : CommonModelEntity
    {
        #region Properties
        public int ID { get; set; }
        /// <summary>
        /// Nullable key of Parent; null marks a group that has no parent.
        /// </summary>
        public int? PhoneBookGroups_ID { get; set; }
        [Display(Name = "نام")]
        [Required(ErrorMessage = "لطفا نام را وارد کنید")]
        public string Name { get; set; }
        public Boolean IsActive { get; set; }
        public bool ChildHasAccess { get; set; }
        public bool UseInSMSTab { get; set; }
        /// <summary>
        /// A stored count kept on the row itself; nothing in this class keeps it in step with the
        /// related collections.
        /// </summary>
        public int NodeCount { get; set; }
        public string Desc { get; set; }
        /// <summary>
        /// Audit data: who created and last changed the group, when, and from which IP.
        /// </summary>
        public int Users_ID_Creator { get; set; }
        public int Users_ID_LastChanger { get; set; }
        public DateTime CreateDateTime { get; set; }
        public DateTime LastChangeDateTime { get; set; }
        public string CreatorIP { get; set; }
        public string LastChangerIP { get; set; }
        public SMSPanel.Domain.Enums.ContactType ContactType { get; set; }
        #endregion Properties

        #region Ctor
        /// <summary>
        /// Starts four of the collections as empty lists, so callers can add to them on a new group
        /// without a null check.
        /// </summary>
        public PhoneBookGroup()
        {
            this.ParentPhoneBookGroups = new List<PhoneBookGroup>();
            this.SMSCodeReaders = new List<SMSCodeReader>();
            this.Secretaries = new List<Secretary>();
            this.Polls = new List<Poll>();
        }
        #endregion Ctor

        #region Navigation Properties
        /// <summary>
        /// Reached through PhoneBookGroups_ID.
        /// </summary>
        public virtual PhoneBookGroup Parent { get; set; }
        public virtual ICollection<PhoneBookGroup> ParentPhoneBookGroups { get; set; }
        public virtual ICollection<SMSCodeReader> SMSCodeReaders { get; set; }
        public virtual ICollection<Poll> Polls { get; set; }
        public virtual ICollection<Secretary> Secretaries { get; set; }
        public virtual ICollection<SMSQRUser> SMSQRUsers { get; set; }
        public virtual ICollection<PhonePadUser> PhonePadUsers { get; set; }
        /// <summary>
        /// Like SMSQRUsers and PhonePadUsers, these two are not initialised in the constructor.
        /// </summary>
        public virtual ICollection<PhoneBooksInGroup> PhoneBooksInGroups { get; set; }
        public virtual ICollection<KioskUserSetting> KioskUserSettings { get; set; }
        #endregion Navigation Properties
    }


    public class PhoneBookGroupList
    {
        #region Properties
        public int ID { get; set; }
        public string Name { get; set; }
        public Boolean IsActive { get; set; }
        public Boolean ChildHasAccess { get; set; }
        /// <summary>
        /// A plain figure filled by whoever builds the row, not derived from navigation data.
        /// </summary>
        public int MemberCount { get; set; }
        public string Desc { get; set; }
        public bool UseInSMSTab { get; set; }

        #endregion Properties
    }
}
