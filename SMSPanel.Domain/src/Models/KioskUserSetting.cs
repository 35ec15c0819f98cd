/*
 * Holds one owner's kiosk configuration as plain properties: the brand name, the sentences that
 * invite and thank a visitor for entering a phone number, the message sent to customers, an on/off
 * switch and the survey options. PhoneBookGroups_ID names the group that messages are addressed
 * to. The class contains no logic, so any rule that links these fields is applied by code that
 * reads them.
 */
using SMSPanel.Domain.Abstract;
using System;
using System.ComponentModel.DataAnnotations;

namespace SMSPanel.Domain.Models
{
    public class KioskUserSetting : CommonModelEntity
    {
        public int ID { get; set; }
        /// <summary>
        /// Holds the owner's user ID; the Owner navigation property near the end is typed User, and
        /// no attribute in this class ties the two together.
        /// </summary>
        public int Users_ID_Owner { get; set; }



        /// <summary>
        /// مرتبط با گروهی که خطاب به آنها پیا مک ارسال می گردد
        /// </summary>
        public int PhoneBookGroups_ID { get; set; }


        /// <summary>
        /// نام برند
        /// </summary>
        [Display(Name = "نام برند یا شرکت؟")]
        public string BrandName { get; set; }


        /// <summary>
        /// جمله وارد کردن شماره
        /// </summary>
        [Display(Name = "جمله وارد کردن شماره؟")]
        public string InvitePhoneSentence { get; set; }


        /// <summary>
        /// جمله تشکر ارسال شماره
        /// </summary>
        [Display(Name = "جمله تشکر ارسال شماره؟")]
        public string ThanksPhoneSentence { get; set; }


        /// <summary>
        /// متن پیام ارسالی به مشتریان
        /// </summary>
        [Display(Name = "متن پیام برای مشتریان؟")]
        public string WelcomeMessageToSend { get; set; }


        /// <summary>
        /// کیوسک فعال است یا نه
        /// </summary>
        [Display(Name = "کیوسک فعال باشد؟")]
        public bool IsActive { get; set; }

        public bool IgnoreNumberWhenExistInOtherGroup { get; set; }

        /// <summary>
        /// Free text with no validation attribute, so any string, null included, is accepted.
        /// </summary>
        public string LogoImageType { get; set; }


        public bool IsCEC_Survey { get; set; }


        /// <summary>
        /// The three nullable members below can be null, which is distinct from zero or false, so
        /// readers must handle the unset case explicitly.
        /// </summary>
        public int? TimerSendSurveyLink { get; set; }
        public bool? IsSendSurveySmsLink { get; set; }
        public string SendSurveyLinkSms { get; set; }
        public string SendSurveyContentSms { get; set; }


        public string CEC_SurveySentence { get; set; }
        public string ScreenSurveySentence { get; set; }

        //----------------------------------------------------------- Standard part

        public int Users_ID_Creator { get; set; }

        public int Users_ID_LastChanger { get; set; }


        public DateTime CreateDateTime { get; set; }

        public DateTime LastChangeDateTime { get; set; }

        public string CreatorIP { get; set; }
        public string LastChangerIP { get; set; }




        /// <summary>
        /// Plain string with no attribute, so an empty value or a duplicate across settings is not
        /// rejected here.
        /// </summary>
        public string DeviceId { get; set; }


        /// <summary>
        /// The navigation properties are virtual, which lets an ORM proxy override them, for
        /// example to load them lazily.
        /// </summary>
        public virtual User Creator { get; set; }

        public virtual User LastChanger { get; set; }

        public virtual User Owner { get; set; }

        public virtual PhoneBookGroup KioskPhoneBookGroup { get; set; }
        //-------------------------------------------------------------

    }
}
