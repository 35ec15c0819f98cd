/*
 * Base form model for bulk SMS sends, which PostalCodeSendViewModel and RegionalSendInfo both
 * extend. It holds the message text, sender, gradual-send limits, voice options, black-list
 * options and number filters. Display attributes supply the form labels, and two RegularExpression
 * attributes validate the first and last number bounds. Several list properties are created inline
 * so views can bind to them without null checks. Others, such as OperatorPrefixList and
 * ConfirmedVoiceFiles, stay null until they are assigned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;
using System.ComponentModel.DataAnnotations;
using SMSPanel.Domain.Enums;
using SMSPanel.Common.Enums;
using SMSPanel.Common.Extensions;

namespace SMSPanel.Domain.Entities
{
    public class BulkSmsInfo
    {
        [Display(Name = "ارسال بصورت فلش باشد؟")]
        public bool Flash { get; set; }
        public string From { get; set; }
        [Display(Name = "متن پیامک")]
        public string SMSContent { get; set; }

        public Helpers.NumbersInfo numbersInfo { get; set; }
        public SMSParts smsParts { get; set; }
        [Display(Name = "فعال سازی قابلیت ارسال به شماره های لیست سیاه مخابرات (بلک لیست)")]
        public bool SendToTelecomBlackListFromSim { get; set; }
        public string TelecomBlackListNumbers { get; set; }
        [Display(Name = "بازه زمانی ارسال تدریجی")]
        public int GradualTimeSpan { get; set; }
        [Display(Name = "حداکثر ارسال  بازه زمان تدریجی")]
        public int GradualMaxCount { get; set; }
        public DateTime? ArchivedNumbersFromDate { get; set; }
        public GradualSendUnit GradualSendUnit { get; set; }
        public bool IsVoiceSms { get; set; }
        [Display(Name = "فایل های صوتی قابل ارسال")]
        public List<SelectListItem> ConfirmedVoiceFiles { get; set; }
        public string ConfirmedVoiceId { get; set; }
        public int? VoiceInfoId { get; set; }
        public int VoiceDuration { get; set; }
        [Display(Name = "استفاده از شارژ هدیه")]
        public bool UseFromGiftCredit { get; set; }
        [Display(Name = "صرف نظر کردن شماره هایی که قبلا به آن ها ارسال شده است")]
        public bool DontSendToArchivedNumber { get; set; }
        [Display(Name = "نام کاربری کاربرانی که شماره های ارسالی آن ها فیلتر شود")]
        public string Usernames { get; set; }
        [Display(Name = "پیش شماره اپراتورها")]
        public List<SelectListItem> OperatorPrefixList { get; set; }
        public string NumberPrefixes { get; set; }
        [Display(Name = "اولین شماره")]
        [RegularExpression(@"((\+989)|(989)|(00989)|(0989)|09|9)\d{9}", ErrorMessage = "شماره همراه اشتباه است")]
        public string FirstNumber { get; set; }
        [Display(Name = "آخرین شماره")]
        [RegularExpression(@"((\+989)|(989)|(00989)|(0989)|09|9)\d{9}", ErrorMessage = "شماره همراه اشتباه است")]
        public string LastNumber { get; set; }
        [Display(Name = "صرفا از بروزترین شماره ها استفاده شود")]
        public bool UseNewestNumbers { get; set; }
        [Display(Name = "فقط به شماره های لیست سیاه ارسال شود")]
        public bool JustSendToBlackListNumbers { get; set; }
        /// <summary>
        /// Fixed choices 5, 10, 15 and so on up to 60: Range(1, 12) gives twelve values, each
        /// multiplied by 5 and used as both text and value.
        /// </summary>
        public List<SelectListItem> NumbersList { get; set; } = Enumerable.Range(1, 12).Select(x => new SelectListItem { Text = (x * 5).ToString(), Value = (x * 5).ToString() }).ToList();

        /// <summary>
        /// Created with each instance so the nested voice-call fields can be bound without a null
        /// check.
        /// </summary>
        public InteractiveVoiceCallInfo InteractiveVoiceCallInfo { get; set; } = new InteractiveVoiceCallInfo();
        [Display(Name = "فرستنده لیست سیاه")]
        public List<SelectListItem> BlackListSenderLineNumbers { get; set; } = new List<SelectListItem>();
        /// <summary>
        /// Defaults to whatever the GetName extension yields for the BlackList route.
        /// </summary>
        public string BlackListSenderNumber { get; set; } = SMSRoutes.BlackList.GetName();
        [Display(Name = "شماره های آرشیو شده برای این کاربران")]
        public List<int> UserIdList { get; set; } = new List<int>();
    }

    /// <summary>
    /// Nested voice-call options: the two nullable ints hold the picked values, and the two lists
    /// hold the choices offered.
    /// </summary>
    public class InteractiveVoiceCallInfo
    {
        public int? VoiceCallType { get; set; }
        public int? InteractiveNumber { get; set; }
        [Display(Name = "نوع تماس صوتی را مشخص کنید")]
        public List<SelectListItem> VoiceCallTypes { get; set; }
        [Display(Name = "عدد تعاملی")]
        public List<SelectListItem> InteractiveNumbers { get; set; }
    }
}
