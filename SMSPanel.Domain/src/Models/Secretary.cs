/*
 * Holds a titled message content tied to a sender line and an optional receiver line, valid
 * between a start date and an end date, with an on/off switch and an option about adding
 * responders to a phone book group. It also keeps the creator's and last changer's user IDs,
 * timestamps and IPs. Navigation properties lead to both lines, both users and the group.
 */
using SMSPanel.Common.Enums;
using System.ComponentModel.DataAnnotations.Schema;
using SMSPanel.Domain.Abstract;
using System;
using System.ComponentModel.DataAnnotations;

namespace SMSPanel.Domain.Models
{

    public class Secretary : CommonModelEntity
    {
        public int ID { get; set; }

        [Display(Name = "عنوان منشی")]
        [Required(ErrorMessage = "لطفا عنوان منشی را وارد کنید")]
        public string Title { get; set; }

        [Display(Name = "شماره فرستنده")]
        [Required(ErrorMessage = "لطفا شماره فرستنده را وارد کنید")]
        public int SMSLines_ID_Sender { get; set; }

        /// <summary>
        /// The type is nullable, but Required makes validation reject a null receiver line.
        /// </summary>
        [Display(Name = "شماره گیرنده")]
        [Required(ErrorMessage = "لطفا شماره گیرنده را وارد کنید")]
        public int? SMSLines_ID_Receiver { get; set; }

        [Display(Name = "متن پیامک")]
        [Required(ErrorMessage = "لطفا متن پیامک را وارد کنید")]
        public string Content { get; set; }

        /// <summary>
        /// UIHint names the editor or display template used for this date; EndDateTime uses the
        /// same template.
        /// </summary>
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
        /// PhoneBookGroups_ID below is nullable, so a rule can exist with this flag set and no
        /// group chosen.
        /// </summary>
        [Display(Name = "پاسخ دهندگان به دفترچه تلفن اضافه شوند؟")]
        public bool SenderAddToPhoneBook { get; set; }

        public int? PhoneBookGroups_ID { get; set; }

        public int Users_ID_Creator { get; set; }

        public int Users_ID_LastChanger { get; set; }

        public DateTime CreateDateTime { get; set; }

        public DateTime LastChangeDateTime { get; set; }

        public string CreatorIP { get; set; }

        public string LastChangerIP { get; set; }

        public virtual SMSLine SenderLine { get; set; }
        public virtual SMSLine ReceiverLine { get; set; }
        public virtual User Creator { get; set; }
        public virtual User LastChanger { get; set; }
        public virtual PhoneBookGroup PhoneBookGroup { get; set; }

    }
}
