/*
 * Form model for sending by postal code. It extends BulkSmsInfo with operator, city, postal code,
 * count and start row, age and gender filters, mobile number filters and a scheduled start time.
 * StartSendDateTime is split into a stored date plus separate hour and minute properties, so a
 * form can edit the time as numbers; the getter joins them again. Required, Range and Display
 * attributes drive MVC validation and labels.
 */
using SMSPanel.Common.Enums;
using SMSPanel.Domain.Enums;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Runtime.CompilerServices;
using System.Web.Mvc;

namespace SMSPanel.Domain.Entities
{
    public class PostalCodeSendViewModel : BulkSmsInfo
    {
        /// <summary>
        /// Only the date part of this field is read back; the time comes from StartSendDateTimeHour
        /// and StartSendDateTimeMinute.
        /// </summary>
        private DateTime _startSendDateTime;

        [Display(Name = "شهر")]
        public int? CapitalsId { get; set; }
        public IEnumerable<SelectListItem> Capitals { get; set; }

        [Display(Name = "اپراتور")]
        [Required(ErrorMessage = "لطفا اپراتور را وارد نمایید")]

        public OperatorType OperatorType { get; set; }
        [Display(Name = "شهر")]
        [Required(ErrorMessage = "لطفا شهر را وارد نمایید")]

        public int PostalCodeBankContactId { get; set; }
        [Display(Name = "کد پستی")]
        [Required(ErrorMessage = "لطفا کد پستی را وارد نمایید")]

        public string PostalCode { get; set; }
        [Display(Name = "ارسال به تعداد")]
        [Required(ErrorMessage = "لطفا ارسال به تعداد را وارد نمایید")]
        [Range(1, int.MaxValue, ErrorMessage = "ارسال به تعداد باید بزرگتر از صفر باشد")]
        public int CountRequest { get; set; }
        [Display(Name = "از ردیف")]
        [Required(ErrorMessage = "لطفا از ردیف را وارد نمایید")]

        public int StartIndex { get; set; }
        public SMSSendOrderType SendType { get; set; }
        [Display(Name = "تعداد شماره های موجود ")]
        public int CalcNumbersCount { get; set; }
        [Display(Name = "عنوان ارسال")]
        [Required(ErrorMessage = "لطفا عنوان ارسال را وارد نمایید")]
        public string MessageTitle { get; set; }
        /// <summary>
        /// Setting copies the hour and minute out of the value, and getting rebuilds the time from
        /// those two properties, so later edits to them win. Example: set it with a time of 08:30,
        /// then set StartSendDateTimeHour to 14, and the getter returns the same day at 14:30.
        /// TimeSpan.Parse needs an hour of 0–23 and a minute of 0–59, otherwise it throws. If the
        /// property was never set, the date part is that of DateTime.MinValue.
        /// </summary>
        public DateTime StartSendDateTime
        {
            get
            {
                return _startSendDateTime.Date + TimeSpan.Parse(StartSendDateTimeHour.ToString("00") + ":" + StartSendDateTimeMinute.ToString("00"));
            }
            set
            {
                _startSendDateTime = value;
                this.StartSendDateTimeHour = value.Hour;
                this.StartSendDateTimeMinute = value.Minute;
            }
        }
        public int StartSendDateTimeHour { get; set; }
        public int StartSendDateTimeMinute { get; set; }
        public bool CanSendViaSimCard { get; set; }
        [Display(Name = "شماره فرستنده")]
        public IEnumerable<SelectListItem> SenderLineNumbers { get; set; }
        [Display(Name = "استان")]
        public IEnumerable<SelectListItem> Provinces { get; set; }
        public string Province { get; set; }
        public Dictionary<string, string> FrequentTopics { get; set; }
        public DateTime ActualDateTime { get; set; }
        public bool WithAgeAndSex { get; set; }
        [Display(Name = "از")]
        public int? StartAge { get; set; }
        [Display(Name = " تا")]
        public int? EndAge { get; set; }
        [Display(Name = "جنسیت")]
        public PostalCodeAgeAndSexSendGender? Gender { get; set; }
        [Display(Name = "از شماره موبایل")]
        public string NumbersBeginAt { get; set; }
        [Display(Name = "تا شماره موبایل")]
        public string NumbersEndAt { get; set; }
        [Display(Name = "شرط شماره موبایل")]
        public MobileNumberFilterType? MobileNumberFilterType { get; set; }
        public string MobileNumberFilterValue { get; set; }

        public string SelectedCityNameForAllOperators { get; set; }

        /// <summary>
        /// Created with each instance so PostalcodeIds can be bound without a null check.
        /// </summary>
        public MultiSelectPostalcodeBankContactModel MultiSelectPostalcodeInfo { get; set; } = new MultiSelectPostalcodeBankContactModel();
    }

    public class MultiSelectPostalcodeBankContactModel
    {
        public string PostalcodeIds { get; set; }
    }
}
