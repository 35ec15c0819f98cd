/*
 * Defines a targeted bulk-send request filtered by state, city, gender, mobile type, age range and
 * number range. It also holds the message content, cost, counts, operator status, sender line and
 * users, along with cartable and transaction collections. SLSMessagesStatus is a small row that
 * carries the same operator status and sent and delivered counts, keyed by request ID and operator
 * SMS ID.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using SMSPanel.Common.Enums;
using SMSPanel.Domain.Enums;
using SMSPanel.Domain.Abstract;
using System.ComponentModel.DataAnnotations.Schema;

namespace SMSPanel.Domain.Models
{
    public class AgeAndSexSend : CommonModelEntity
    {
        /// <summary>
        /// Initializes both collections to empty lists, so a new request can take cartables and
        /// transactions without null checks.
        /// </summary>
        public AgeAndSexSend()
        {
            AgeAndSexSendFromCartables = new List<Cartable>();
            Transactions = new List<Transaction>();
        }
        
        public int ID { get; set; }
        /// <summary>
        /// State and City are free-text fields kept beside the required StateNodeId and CityNodeId
        /// below.
        /// </summary>
        public string State { get; set; }
        public string City { get; set; }
        [UIHint("AmibPersianDate")]
        [Required(ErrorMessage = "لطفا تاریخ ارسال را وارد کنید")]
        [Display(Name = "تاریخ ارسال")]
        public DateTime SendDateTime { get; set; }
        [Required(ErrorMessage = "لطفا شماره فرستنده را وارد کنید")]
        [Display(Name = "شماره فرستنده")]
        public int SMSLines_ID { get; set; }
        [Required(ErrorMessage = "لطفا متن پیامک را وارد کنید")]
        [Display(Name = "متن پیامک")]
        public string Content { get; set; }
        [Display(Name = "تعداد صفحات")]
        public int PageCount { get; set; }
        [Required(ErrorMessage = "لطفا نوع جنسیت را انتخاب کنید")]
        [Display(Name = "جنسیت")]
        public AgeAndSexSendGender Gender { get; set; }
        [Required(ErrorMessage = "لطفا نوع شماره را انتخاب کنید")]
        [Display(Name = "نوع شماره")]
        public AgeAndSexSendMobileType MobileType { get; set; }
        /// <summary>
        /// RegularExpressionAttribute requires the whole string to match, so a 09 prefix gives 11
        /// digits in total, as in 09121234567. The prefixes +989, 989, 00989, 0989 and 9 are also
        /// accepted before nine digits. Null or empty values pass, since the field is not Required.
        /// </summary>
        [RegularExpression("((\\+989)|(989)|(00989)|(0989)|09|9)\\d{9}", ErrorMessage = "شماره همراه اشتباه است")]
        [Display(Name = "اولین شماره")]
        public string FirstNumber { get; set; }
        [RegularExpression("((\\+989)|(989)|(00989)|(0989)|09|9)\\d{9}", ErrorMessage = "شماره همراه اشتباه است")]
        [Display(Name = "آخرین شماره")]
        public string LastNumber { get; set; }
        [Display(Name = "پیش شماره")]
        public int? PrefixNumber { get; set; }
        [Display(Name = "توضیحات")]
        public string Desc { get; set; }
        /// <summary>
        /// Count is required while StartRow, StartAge and EndAge are optional, and the model does
        /// not check that StartAge is below EndAge.
        /// </summary>
        [Required(ErrorMessage = "لطفا تعداد شماره ها را وارد کنید")]
        [Display(Name = "تعداد ")]
        public int Count { get; set; }
        [Display(Name = "از")]
        public int? StartAge { get; set; }
        [Display(Name = " تا")]
        public int? EndAge { get; set; }
        [Display(Name = "انتخاب شماره ها به صورت مرتب شده باشد؟")]
        public bool SortNumber { get; set; }
        [Required(ErrorMessage = "لطفا استان را وارد کنید")]
        [Display(Name = "استان")]
        public int StateNodeId { get; set; }
        /// <summary>
        /// Although the type is nullable, Required rejects a null city, so a form must supply one.
        /// </summary>
        [Required(ErrorMessage = "لطفا شهر را وارد کنید")]
        [Display(Name = "شهر")]
        public int? CityNodeId { get; set; }
        [Display(Name = "ردیف شروع")]
        public int? StartRow { get; set; }
        [Display(Name = "هزینه ارسال")]
        public double? SendCost { get; set; }
        [Display(Name = "وضعیت")]
        public AgeAndSexSendStatus Status { get; set; }
        /// <summary>
        /// Operator-side tracking fields: the status, the operator message ID, and the sent and
        /// delivered counts that SLSMessagesStatus also carries.
        /// </summary>
        public SlsSmsDelivery OperatorStatus { get; set; }
        public long? OperatorSmsId { get; set; }
        public int SentCount { get; set; }
        public int DeliveredCount { get; set; }
        public SMSLang Lang { get; set; }
        public int Users_ID_Creator { get; set; }
        public int Users_ID_LastChanger { get; set; }
        public DateTime CreateDateTime { get; set; }
        public DateTime LastChangeDateTime { get; set; }
        public string CreatorIP { get; set; }
        public string LastChangerIP { get; set; }
        public AgeAndSexSendSlsCategoryType? SlsCategoryType { get; set; }
        public bool? DisableRefreshStatus { get; set; }
        public virtual User Creator { get; set; }

        public virtual User LastChanger { get; set; }

        public virtual SMSLine SenderLine { get; set; }

        public virtual ICollection<Cartable> AgeAndSexSendFromCartables { get; set; }
        public virtual ICollection<Transaction> Transactions { get; set; }
    }

    /// <summary>
    /// Identified by AgeAndSexSendId and SmsId rather than its own ID, and it does not extend
    /// CommonModelEntity.
    /// </summary>
    public class SLSMessagesStatus
    {
        public int AgeAndSexSendId { get; set; }
        public long SmsId { get; set; }
        public SlsSmsDelivery Status { get; set; }
        public int SentCount { get; set; }
        public int DeliveredCount { get; set; }
        
    }
}
