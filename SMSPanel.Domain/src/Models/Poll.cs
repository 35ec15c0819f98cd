/*
 * Defines a poll that runs on one SMS line between a start date and an end date. It holds its
 * options and respondents, an optional target phone book group, and creator and last-changer audit
 * data. The constructor prepares the option and respondent lists, so a new poll can be filled in
 * before it is saved.
 */
using SMSPanel.Domain.Abstract;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;


namespace SMSPanel.Domain.Models
{
    public class Poll : CommonModelEntity
    {
        #region Properties
        public int ID { get; set; }
        [Display(Name = "عنوان")]
        [Required(ErrorMessage = "لطفا عنوان نظرسنجی را وارد کنید")]
        public string Title { get; set; }
        /// <summary>
        /// Required on a non-nullable int always finds a value on the object; an unset line id is
        /// 0. SenderLine is reached through this key.
        /// </summary>
        [Display(Name = "شماره گیرنده")]
        [Required(ErrorMessage = "لطفا شماره گیرنده را وارد کنید")]
        public int SMSLines_ID { get; set; }
        /// <summary>
        /// UIHint picks the MVC editor and display template named AmibPersianDate for both dates.
        /// </summary>
        [Display(Name = "تاریخ شروع")]
        [Required(ErrorMessage = "لطفا تاریخ شروع را وارد کنید")]
        [UIHint("AmibPersianDate")]
        public DateTime StartDateTime { get; set; }
        [Display(Name = "تاریخ خاتمه")]
        [Required(ErrorMessage = "لطفا تاریخ خاتمه را وارد کنید")]
        [UIHint("AmibPersianDate")]
        public DateTime EndDateTime { get; set; }
        [Display(Name = "وضعیت (فعال/غیر فعال)")]
        public Boolean IsActive { get; set; }
        /// <summary>
        /// Has three states: true, false, or left unanswered as null.
        /// </summary>
        [Display(Name = "پاسخ دهندگان به دفترچه تلفن اضافه شوند؟")]
        public Boolean? RespondentAddToPhoneBook { get; set; }
        /// <summary>
        /// Nullable key of PhoneBookGroup; null leaves the poll without a group.
        /// </summary>
        public int? PhoneBookGroups_ID { get; set; }
        public int Users_ID_Creator { get; set; }
        public int Users_ID_LastChanger { get; set; }
        public DateTime CreateDateTime { get; set; }
        public DateTime LastChangeDateTime { get; set; }
        public string CreatorIP { get; set; }
        public string LastChangerIP { get; set; }
        #endregion Properties

        #region Ctor
        public Poll()
        {
            this.PollOptions = new List<PollOption>();
            this.PollRespondents = new List<PollRespondent>();
        }
        #endregion Ctor

        #region Navigation Properties
        public virtual PhoneBookGroup PhoneBookGroup { get; set; }
        public virtual SMSLine SenderLine { get; set; }
        public virtual User Creator { get; set; }
        public virtual User LastChanger { get; set; }
        public virtual ICollection<PollOption> PollOptions { get; set; }
        public virtual ICollection<PollRespondent> PollRespondents { get; set; }

        #endregion Navigation Properties
    }
}
