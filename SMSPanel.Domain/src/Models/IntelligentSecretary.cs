/*
 * Configuration for an automatic SMS responder. It names a required sender line and an optional
 * receiver line, the message Content, and an active window from StartDateTime to EndDateTime,
 * edited through the AmibPersianDate template. It also keeps an IsActive switch, a number count
 * and a file extension, plus the same creator/changer audit fields used by the other models.
 */
using SMSPanel.Domain.Abstract;
using System;
using System.ComponentModel.DataAnnotations;

namespace SMSPanel.Domain.Models
{
    public class IntelligentSecretary : CommonModelEntity
    {
        public int ID { get; set; }

        [Display(Name = "عنوان منشی")]
        [Required(ErrorMessage = "لطفا عنوان منشی را وارد کنید")]
        public string Title { get; set; }

        [Display(Name = "شماره فرستنده")]
        [Required(ErrorMessage = "لطفا شماره فرستنده را وارد کنید")]
        public int SMSLines_ID_Sender { get; set; }
        public virtual SMSLine SenderLine { get; set; }

        [Display(Name = "شماره گیرنده")]
        [Required(ErrorMessage = "لطفا شماره گیرنده را وارد کنید")]
        public int? SMSLines_ID_Receiver { get; set; }
        /// <summary>
        /// The key is nullable, so a stored secretary may lack a receiver line, yet Required still
        /// makes forms ask for one.
        /// </summary>
        public virtual SMSLine ReceiverLine { get; set; }

        [Display(Name = "متن پیامک")]
        [Required(ErrorMessage = "لطفا متن پیامک را وارد کنید")]
        public string Content { get; set; }

        [Display(Name = "تاریخ شروع")]
        [Required(ErrorMessage = "لطفا تاریخ شروع را وارد کنید")]
        [UIHint("AmibPersianDate")]
        public DateTime StartDateTime { get; set; }

        [Display(Name = "تاریخ خاتمه")]
        [Required(ErrorMessage = "لطفا تاریخ خاتمه را وارد کنید")]
        [UIHint("AmibPersianDate")]
        public DateTime EndDateTime { get; set; }

        [Display(Name = "وضعیت(فعال/غیرفعال)")]
        public bool IsActive { get; set; }

        /// <summary>
        /// These two fields carry no Display or Required attributes, so form validation does not
        /// cover them.
        /// </summary>
        public int TotalNumbersCount { get; set; }
        public string FileExtension { get; set; }

        public int Users_ID_Creator { get; set; }
        public int Users_ID_LastChanger { get; set; }
        public DateTime CreateDateTime { get; set; }
        public DateTime LastChangeDateTime { get; set; }
        public string CreatorIP { get; set; }
        public string LastChangerIP { get; set; }

        #region Relations
        public virtual User Creator { get; set; }
        public virtual User LastChanger { get; set; }
        #endregion Relations
    }
}
