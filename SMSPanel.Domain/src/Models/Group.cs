/*
 * Models a contact group that can nest under another group through Groups_ID, Parent and Children,
 * and that links to AddToPhoneBook entries. The constructor starts both collections empty so new
 * groups take children and entries without null checks.
 */
using SMSPanel.Domain.Abstract;
using SMSPanel.Domain.Enums;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace SMSPanel.Domain.Models
{
	public class Group : CommonModelEntity
	{
		public Group()
		{
			Children = new List<Group>();
			GroupAddToPhoneBooks = new List<AddToPhoneBook>();
		}
		public int ID { get; set; }
		public int? Groups_ID { get; set; }
		/// <summary>
		/// The {0} in each message is replaced with the Display name when validation reports the
		/// error.
		/// </summary>
		[Display(Name = "نوع گروه")]
		[Required(ErrorMessage = "لطفا {0} را وارد کنید")]
		public GroupType Type { get; set; }
		[Display(Name = "نام گروه")]
		[Required(ErrorMessage = "لطفا {0} را وارد کنید")]
		public string Name { get; set; }
		/// <summary>
		/// Order is nullable but Required, so a null display order fails validation.
		/// </summary>
		[Display(Name = "اولویت نمایش")]
		[Required(ErrorMessage = "لطفا {0} را وارد کنید")]
		public int? Order { get; set; }
		/// <summary>
		/// MemberCount is stored, not computed from the collections below.
		/// </summary>
		public int MemberCount { get; set; }
		[Display(Name = "گروه فعال باشد؟")]
		public bool IsActive { get; set; }

		[Display(Name = "توضیحات")]
		public string Desc { get; set; }
		public int Users_ID_Creator { get; set; }
		public int Users_ID_LastChanger { get; set; }
		public DateTime CreateDateTime { get; set; }
		public DateTime LastChangeDateTime { get; set; }
		public string CreatorIP { get; set; }
		public string LastChangerIP { get; set; }
		public virtual User Creator { get; set; }
		public virtual User LastChanger { get; set; }
		public virtual Group Parent { get; set; }
		public virtual ICollection<Group> Children { get; set; }
		public virtual ICollection<AddToPhoneBook> GroupAddToPhoneBooks { get; set; }
	}
}
