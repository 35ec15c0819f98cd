/*
 * Describes one targeted SMS send: the sending time and line, the text, operator, gender, number
 * type, age range, region and postal-code filters, and the recipient count, along with cost,
 * status and operator results. Data-annotation attributes supply the labels and validation
 * messages, and the audit fields record who created and last changed the record and from which IP.
 */
using System;
using System.ComponentModel.DataAnnotations;
using SMSPanel.Common.Enums;
using SMSPanel.Domain.Abstract;
using SMSPanel.Domain.Enums;

namespace SMSPanel.Domain.Models
{
    public class AgeAndGenderSend : CommonModelEntity
    {

        public int ID { get; set; }

        public string State { get; set; }
        public string City { get; set; }



        /// <summary>
        /// UIHint names the AmibPersianDate template, which ASP.NET MVC editor and display helpers
        /// use in place of the default DateTime template.
        /// </summary>
        [Display(Name = "تاریخ ارسال"), Required(ErrorMessage = "لطفا تاریخ ارسال را وارد کنید")]
        [UIHint("AmibPersianDate")]
        public DateTime SendDateTime { get; set; }

        [Display(Name = "شماره فرستنده"), Required(ErrorMessage = "لطفا شماره فرستنده را وارد کنید")]
        public int SMSLines_ID { get; set; }

        [Display(Name = "متن پیامک"), Required(ErrorMessage = "لطفا متن پیامک را وارد کنید")]
        public string Content { get; set; }

        [Display(Name = "تعداد صفحات")]
        public int PageCount { get; set; }
        [Display(Name = "اپراتور"), Required(ErrorMessage = "لطفا  اپراتور را انتخاب کنید")]
        public OperatorType OperatorType { get; set; }




        [Display(Name = "جنسیت")]
        public AgeAndSexSendGender Gender { get; set; }


        [Display(Name = "نوع شماره"), Required(ErrorMessage = "لطفا نوع شماره را انتخاب کنید")]
        public AgeAndSexSendMobileType MobileType { get; set; }

        [Display(Name = "پیش شماره")]
        public int? PrefixNumber { get; set; }

        /// <summary>
        /// MaxLength limits the whole string, not the number of codes, to 500 characters: fifty
        /// 10-character codes plus 49 separators come to 549 characters and fail with this message.
        /// </summary>
        [Display(Name = "کدهای پستی"), MaxLength(500, ErrorMessage = "لطفا تعداد کمتری کد پستی وارد نمایید")]
        public string ZipCodes { get; set; }

        [Display(Name = "توضیحات")]
        public string Desc { get; set; }

        [Display(Name = "تعداد "), Required(ErrorMessage = "لطفا تعداد شماره ها را وارد کنید")]
        public int Count { get; set; }

        /// <summary>
        /// StartAge and EndAge are nullable and not Required, so either bound may be left empty,
        /// and nothing here checks that StartAge is not above EndAge.
        /// </summary>
        [Display(Name = "از")]
        public int? StartAge { get; set; }

        [Display(Name = " تا")]
        public int? EndAge { get; set; }

        [Display(Name = "استان")]
        public int? StateNodeId { get; set; }
        [Display(Name = "شهر")]
        public int? CityNodeId { get; set; }
        [Display(Name = "ردیف شروع")]
        public int? StartRow { get; set; }
        [Display(Name = "هزینه ارسال")]
        public double? SendCost { get; set; }


        [Display(Name = "وضعیت")]
        public AgeAndSexSendStatus Status { get; set; }

        public SlsSmsDelivery OperatorStatus { get; set; }
        public long? OperatorSmsId { get; set; }

        /// <summary>
        /// SentCount and DeliveredCount are plain ints with no attributes, so they start at 0 on a
        /// new instance.
        /// </summary>
        public int SentCount { get; set; }
        public int DeliveredCount { get; set; }
        public SMSLang Lang { get; set; }




        public int Users_ID_Creator { get; set; }
        public int Users_ID_LastChanger { get; set; }
        public DateTime CreateDateTime { get; set; }
        public DateTime LastChangeDateTime { get; set; }
        public string CreatorIP { get; set; }
        public string LastChangerIP { get; set; }
        public bool? DisableRefreshStatus { get; set; }
        public virtual User Creator { get; set; }
        public virtual User LastChanger { get; set; }
        public virtual SMSLine SenderLine { get; set; }
    }
}
