/*
 * Declares an entity holding a sender line, an optional receiver line, a start and end date, and
 * two condition pairs, each made of an AddToPhoneBookCondition and an optional string value: one
 * checks the sender's mobile number, the other the SMS text. DataAnnotations attributes supply
 * form labels and required-field checks. The virtual navigation properties let the data layer load
 * the lines, users and group that the ID fields beside them point to.
 */
using System;
using System.ComponentModel.DataAnnotations;
using SMSPanel.Domain.Enums;
using SMSPanel.Domain.Abstract;

namespace SMSPanel.Domain.Models
{
    public class AddToPhoneBook : CommonModelEntity
    {
        public int ID { get; set; }
        [Required(ErrorMessage = "لطفا {0} را وارد کنید")]
        [Display(Name = "عنوان")]
        public string Title { get; set; }
        [Required(ErrorMessage = "لطفا شماره فرستنده را وارد کنید")]
        [Display(Name = "شماره فرستنده")]
        public int SMSLines_ID_Sender { get; set; }
        /// <summary>
        /// Being int?, this property can hold null, and Required rejects exactly that case, so a
        /// form posted without a receiver fails validation.
        /// </summary>
        [Required(ErrorMessage = "لطفا شماره گیرنده را وارد کنید")]
        [Display(Name = "شماره گیرنده")]
        public int? SMSLines_ID_Receiver { get; set; }
        /// <summary>
        /// Both dates use the AmibPersianDate editor template, and the model does not check that
        /// EndDateTime falls after StartDateTime.
        /// </summary>
        [Required(ErrorMessage = "لطفا {0} را وارد کنید")]
        [UIHint("AmibPersianDate")]
        [Display(Name = "تاریخ شروع")]
        public DateTime StartDateTime { get; set; }
        [Required(ErrorMessage = "لطفا {0} را وارد کنید")]
        [UIHint("AmibPersianDate")]
        [Display(Name = "تاریخ خاتمه")]
        public DateTime EndDateTime { get; set; }
        [Required(ErrorMessage = "لطفا {0} را مضخص کنید")]
        [Display(Name = "شرط شماره همراه")]
        public AddToPhoneBookCondition SenderMobileCondition { get; set; }
        /// <summary>
        /// Condition values are optional strings, and nothing here requires a value for any
        /// particular condition that is chosen.
        /// </summary>
        [Display(Name = "مقدار شرط شماره همراه")]
        public string SenderMobileConditionValue { get; set; }
        [Required(ErrorMessage = "لطفا {0} را وارد کنید")]
        [Display(Name = "شرط متن پیامک")]
        public AddToPhoneBookCondition SmsTextCondition { get; set; }
        [Display(Name = "مقدار شرط متن پیامک")]
        public string SmsTextConditionValue { get; set; }
        [Display(Name = "پوشه محل ذخیره در پیامهای دریافتی")]
        public int? Groups_ID { get; set; }
        [Display(Name = "متن پیامک")]
        public string Content { get; set; }
        [Display(Name = "وضعیت(فعال/غیرفعال)")]
        public bool IsActive { get; set; }
        /// <summary>
        /// Audit fields: creator and last changer IDs, times and IPs, with the Creator and
        /// LastChanger navigations resolving the two user IDs.
        /// </summary>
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
        public virtual Group Group { get; set; }
    }
}
