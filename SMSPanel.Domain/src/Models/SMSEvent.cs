/*
 * Defines an SMS event: a titled message with a required sender line id, content and send time. It
 * is tied to a phone book event type and a number of days before the due date, and it has an
 * active flag. It keeps the creator and last changer ids, their IPs, and the timestamps.
 * Navigation properties expose the sender line and both users.
 */
using System;
using System.ComponentModel.DataAnnotations;
using SMSPanel.Domain.Abstract;
using SMSPanel.Domain.Enums;

namespace SMSPanel.Domain.Models
{
    public class SMSEvent : CommonModelEntity
    {
        public int ID { get; set; }

        [Display(Name = "عنوان")]
        [Required(ErrorMessage = "لطفا عنوان را وارد کنید")]
        public string Title { get; set; }

        [Display(Name = "شماره فرستنده")]
        [Required(ErrorMessage = "لطفا شماره فرستنده را وارد کنید")]
        public int SMSLines_ID { get; set; }

        [Display(Name = "متن پیامک")]
        [Required(ErrorMessage = "متن پیامک را وارد نمایید")]
        public string Content { get; set; }

        /// <summary>
        /// Has no annotations, so it carries no label and no required check.
        /// </summary>
        public string StereotypeContent { get; set; }

        [Display(Name = "ساعت ارسال")]
        [Required(ErrorMessage = "ساعت ارسال را وارد نمایید")]
        public TimeSpan SendTime { get; set; }

        [Display(Name = "تاریخ ارسال")]
        [Required(ErrorMessage = "تاریخ ارسال را وارد نمایید")]
        public PhoneBookEventType EventType { get; set; }

        [Display(Name = "تعداد روز قبل از موعد مقرر")]
        public int BeforeDueDateDays { get; set; }

        [Display(Name = "پیامک مناسبت فعال است؟")]
        public bool IsActive { get; set; }

        public int Users_ID_Creator { get; set; }
        public int Users_ID_LastChanger { get; set; }
        public DateTime CreateDateTime { get; set; }
        public DateTime LastChangeDateTime { get; set; }
        public string CreatorIP { get; set; }
        public string LastChangerIP { get; set; }

        public virtual SMSLine SenderLine { get; set; }
        public virtual User Creator { get; set; }
        public virtual User LastChanger { get; set; }
    }
}
