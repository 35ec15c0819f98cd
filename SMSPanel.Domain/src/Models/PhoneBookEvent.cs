/*
 * Stores a dated occasion attached to one phone book entry, with data-annotation rules that MVC
 * validation applies to its title, type and date.
 */
using SMSPanel.Common;
using SMSPanel.Domain.Abstract;
using SMSPanel.Domain.Enums;
using System;
using System.ComponentModel.DataAnnotations;

namespace SMSPanel.Domain.Models
{
    public class PhoneBookEvent : CommonModelEntity
    {

        #region Properties
        public int ID { get; set; }
        /// <summary>
        /// Foreign key of the PhoneBook navigation property below.
        /// </summary>
        public int PhoneBooks_ID { get; set; }
        [Display(Name = "عنوان مناسبت")]
        [Required(ErrorMessage = "لطفا عنوان مناسبت را وارد کنید")]
        public string Title { get; set; }
        /// <summary>
        /// A non-nullable enum and DateTime always hold a value on the object, so when left unset
        /// they default to zero and DateTime.MinValue.
        /// </summary>
        [Display(Name = "نوع مناسبت")]
        [Required(ErrorMessage = "لطفا نوع مناسبت را وارد کنید")]
        public PhoneBookEventType Type { get; set; }
        [Display(Name = "تاریخ مناسبت")]
        [Required(ErrorMessage = "لطفا تاریخ مناسبت را وارد کنید")]
        public DateTime OccurrenceDateTime { get; set; }
        public Boolean IsActive { get; set; }
        #endregion Properties


        #region Navigation Properties
        public virtual PhoneBook PhoneBook { get; set; }
        #endregion Navigation Properties
    }
}
