/*
 * Defines a code-reader campaign. It has a title, a required sender line id, a receiver line id,
 * and a start and end date. It holds reply texts for correct, incorrect and repeated answers, plus
 * switches for repeats, case sensitivity and adding respondents to a phone book group. It owns a
 * collection of codes and a collection of respondents. The constructor creates both as empty
 * lists. Data annotations supply UI labels, required-value messages and an editor hint for the
 * date fields.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using SMSPanel.Domain.Abstract;
using SMSPanel.Domain.Enums;

namespace SMSPanel.Domain.Models
{
    public class SMSCodeReader : CommonModelEntity
    {
        /// <summary>
        /// Creating both collections here means a new instance never has null collections, so
        /// callers can add codes or respondents at once.
        /// </summary>
        public SMSCodeReader()
        {
            SMSCodeReaderCodes = new List<SMSCodeReaderCode>();
            SMSCodeReaderRespondents = new List<SMSCodeReaderRespondent>();
        }
        public int ID { get; set; }

        [Display(Name = "عنوان")]
        [Required(ErrorMessage = "لطفا عنوان کد خوان را وارد کنید")]
        public string Title { get; set; }

        [Display(Name = "متن پاسخ صحیح")]
        public string CorrectReplyText { get; set; }

        [Display(Name = "متن پاسخ غلط")]
        public string InCorrectReplyText { get; set; }

        [Display(Name = "متن پاسخ تکراری")]
        public string RepetitiveReplyText { get; set; }

        [Display(Name = "متن پاسخ برای سایر پاسخهای صحیح")]
        public string CorrectReplyTextForOtherCorrectReplies { get; set; }

        [Display(Name = "متن شماره موبایل تکراری")]
        public string RepetitiveMobileReplyText { get; set; }

        [Display(Name = "شماره فرستنده")]
        [Required(ErrorMessage = "لطفا شماره فرستنده را وارد کنید")]
        public int SMSLines_ID_Sender { get; set; }

        [Display(Name = "شماره گیرنده")]
        [Required(ErrorMessage = "لطفا شماره گیرنده را وارد کنید")]
        public int? SMSLines_ID_Receiver { get; set; }

        [Display(Name = "تاریخ شروع")]
        [Required(ErrorMessage = "لطفا تاریخ شروع را وارد کنید")]
        [UIHint("AmibPersianDate")]
        public DateTime StartDateTime { get; set; }

        [Display(Name = "تاریخ خاتمه")]
        [Required(ErrorMessage = "لطفا تاریخ خاتمه را وارد کنید")]
        [UIHint("AmibPersianDate")]
        public DateTime EndDateTime { get; set; }

        [Display(Name = "وضعیت (فعال/غیر فعال)")]
        public bool IsActive { get; set; }

        [Display(Name = "پاسخ تکراری مجاز است؟")]
        public bool RepetitiveReplyIsAllowed { get; set; }

        [Display(Name = "شماره موبایل تکراری مجاز است؟")]
        public bool RepetitiveMobileIsAllowed { get; set; }

        [Display(Name = "پاسخ دهندگان به دفترچه تلفن اضافه شوند؟")]
        public bool RespondentAddToPhoneBook { get; set; }

        [Display(Name = "شماره موبایل در پاسخ تکراری در نظر گرفته نشود؟")]
        public bool RepetitiveReplyWithoutCheckNumber { get; set; }

        [Display(Name = "متن پاسخ به حروف بزرگ و کوچک حساس باشد؟")]
        public bool ReplyTextIsCaseSensitive { get; set; }

        /// <summary>
        /// Nullable, so a code reader may have no phone book group id set.
        /// </summary>
        public int? PhoneBookGroups_ID { get; set; }
        public int Users_ID_Creator { get; set; }
        public int Users_ID_LastChanger { get; set; }
        public DateTime CreateDateTime { get; set; }
        public DateTime LastChangeDateTime { get; set; }
        public string CreatorIP { get; set; }
        public string LastChangerIP { get; set; }
        /// <summary>
        /// Nullable here, while the list and status types read it as a non-nullable value.
        /// </summary>
        public DeviceReplyMessageStatus? ApprovalStatus { get; set; }
        public string Description { get; set; }


        /// <summary>
        /// The navigation members are virtual, so a derived type can override them. The collections
        /// default to the empty lists made in the constructor.
        /// </summary>
        public virtual PhoneBookGroup PhoneBookGroup { get; set; }
        public virtual SMSLine SenderLine { get; set; }
        public virtual SMSLine ReceiverLine { get; set; }
        public virtual User Creator { get; set; }
        public virtual User LastChanger { get; set; }
        public virtual ICollection<SMSCodeReaderCode> SMSCodeReaderCodes { get; set; }
        public virtual ICollection<SMSCodeReaderRespondent> SMSCodeReaderRespondents { get; set; }
    }
}
