/*
 * Models a tree of contact nodes, each with a parent link, children, layer number, stored counts,
 * owner and audit fields, plus the phone numbers attached to a node. BankContactNumber points back
 * to its node through BankContacts_ID and the BankContact navigation.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using SMSPanel.Domain.Abstract;

namespace SMSPanel.Domain.Models
{
    public class BankContactNumber
    {
        public int ID { get; set; }
        public int BankContacts_ID { get; set; }
        public string Number { get; set; }
        public virtual BankContact BankContact { get; set; }
    }

    public class BankContact : CommonModelEntity
    {
        /// <summary>
        /// Both collections start empty, so a new node can take numbers and children before it is
        /// saved.
        /// </summary>
        public BankContact()
        {
            BankContactNumbers = new List<BankContactNumber>();
            Children = new List<BankContact>();
        }
        public int ID { get; set; }
        /// <summary>
        /// This nullable parent ID pairs with the Parent navigation, and null means the node has no
        /// parent.
        /// </summary>
        public int? BankContacts_ID { get; set; }
        public string Name { get; set; }
        public int LayerNo { get; set; }
        public bool IsActive { get; set; }
        public bool IsLeaf { get; set; }
        /// <summary>
        /// NodeCount and NumbersCount are stored values that are not computed from the collections
        /// here, so whatever code changes the tree must keep them in step.
        /// </summary>
        public int NodeCount { get; set; }
        public int NumbersCount { get; set; }
        public string Desc { get; set; }
        public int Users_ID_Owner { get; set; }
        public int Users_ID_Creator { get; set; }
        public int Users_ID_LastChanger { get; set; }
        public DateTime CreateDateTime { get; set; }
        public DateTime LastChangeDateTime { get; set; }
        public string CreatorIP { get; set; }
        public string LastChangerIP { get; set; }
        public virtual ICollection<BankContactNumber> BankContactNumbers { get; set; }
        public virtual ICollection<BankContact> Children { get; set; }
        public virtual BankContact Parent { get; set; }
        public virtual User Owner { get; set; }
        public virtual User Creator { get; set; }
        public virtual User LastChanger { get; set; }
    }
}
