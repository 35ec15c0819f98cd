/*
 * Form model for a regional bulk send. It extends BulkSmsInfo with a tree selection, target type,
 * count and start row, mobile number filters, a repeat-number flag and a scheduled start time. The
 * start time is kept as a stored date plus separate hour and minute properties that the getter
 * joins.
 */
using SMSPanel.Domain.Enums;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Web.Mvc;

namespace SMSPanel.Domain.Entities
{
    public class RegionalSendInfo : BulkSmsInfo
    {
        private DateTime startSendDateTime;

        [Display(Name = "ارسال به تعداد")]
        [Required(ErrorMessage = "لطفا ارسال به تعداد را وارد نمایید")]
        [Range(1, int.MaxValue, ErrorMessage = "ارسال به تعداد باید بزرگتر از صفر باشد")]
        public int CountRequest { get; set; }
        [Display(Name = "از ردیف")]
        [Required(ErrorMessage = "لطفا {0} را وارد نمایید")]
        public int StartIndex { get; set; }
        public SMSSendOrderType SendType { get; set; }
        public string TreeSelection { get; set; }
        public string CurrentNode { get; set; }
        [Display(Name = "تعداد شماره های موجود ")]
        public int CalcNumbersCount { get; set; }
        [Display(Name = "ارسال به")]
        [Required(ErrorMessage = "لطفا {0} را وارد نمایید")]
        public SmsSendTargetType SmsSendTargetType { get; set; }
        [Display(Name = "عنوان ارسال")]
        [Required(ErrorMessage = "لطفا {0} را وارد نمایید")]
        public string MessageTitle { get; set; }
        [Display(Name = "از شماره موبایل")]
        public string NumbersBeginAt { get; set; }
        [Display(Name = "تا شماره موبایل")]
        public string NumbersEndAt { get; set; }
        [Display(Name = "شرط شماره موبایل")]
        public MobileNumberFilterType? MobileNumberFilterType { get; set; }
        public string MobileNumberFilterValue { get; set; }
        [Display(Name = "ارسال به شماره تکراری")]
        public bool SendRepetitives { get; set; }
        /// <summary>
        /// The getter joins the stored date with StartSendDateTimeHour and StartSendDateTimeMinute.
        /// So a value set with a time of 23:05, followed by a minute of 45, reads back as 23:45 on
        /// that date. The hour must stay in 0–23 and the minute in 0–59, or TimeSpan.Parse throws.
        /// </summary>
        public DateTime StartSendDateTime
        {
            get
            {
                return startSendDateTime.Date + TimeSpan.Parse(StartSendDateTimeHour.ToString("00") + ":" + StartSendDateTimeMinute.ToString("00"));
            }
            set
            {
                startSendDateTime = value;
                this.StartSendDateTimeHour = value.Hour;
                this.StartSendDateTimeMinute = value.Minute;
            }
        }
        public int StartSendDateTimeHour { get; set; }
        public int StartSendDateTimeMinute { get; set; }
        public bool CanSendViaSimCard { get; set; }
        [Display(Name = "شماره فرستنده")]
        public IEnumerable<SelectListItem> SenderLineNumbers { get; set; }
        public Dictionary<string, string> FrequentTopics { get; set; }
        public string SelectedBankContactForRandomSend { get; set; }
        public DateTime ActualDateTime { get; set; }
        public bool ShowUserHasValidNumberOption { get; set; }
        [Display(Name = "ارسال صرفا به شماره های فعال")]
        public bool UserHasValidNumberOption { get; set; }
    }

    /// <summary>
    /// Row shape that ties a number and its own ID to a bank contact id.
    /// </summary>
    public class RegionalSendBankContactNumber
    {
        public int ID { get; set; }
        public string Number { get; set; }
        public int BankContactId { get; set; }

    }
}
