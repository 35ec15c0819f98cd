/*
 * Defines a discount code with a title, code, percent, validity dates, charge-amount range,
 * single-use flag, usage cap, status, payment-type rule and optional parent reference.
 * DataAnnotations supply the form labels and the required-field checks.
 */
using System;
using System.ComponentModel.DataAnnotations;
using SMSPanel.Domain.Enums;

namespace SMSPanel.Domain.Models
{
    public class Discount
    {
        public int Id { get; set; }
        [Required(ErrorMessage = "عنوان را وارد کنید")]
        [Display(Name = "عنوان کد هدیه")]
        public string Title { get; set; }
        [Required(ErrorMessage = "کد را وارد کنید")]
        [Display(Name = "کد هدیه")]
        public string Code { get; set; }
        [Required(ErrorMessage = "درصد نمی تواند خالی باشد")]
        [Display(Name = "درصد افزایش شارژ")]
        public decimal Percent { get; set; }
        /// <summary>
        /// Unlike the other fields, the two dates carry no validation attributes, so the model
        /// neither requires them nor checks their order.
        /// </summary>
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        /// <summary>
        /// The format groups thousands in both display and edit mode, so 1500000 shows as
        /// 1,500,000. Under the "#,##" pattern a zero amount renders as an empty string.
        /// </summary>
        [Required(ErrorMessage = "مبلغ را وارد کنید")]
        [Display(Name = " (ریال)مبلغ شارژ از :")]
        [DisplayFormat(DataFormatString = "{0:#,##}", ApplyFormatInEditMode = true)]
        public decimal StartAmount { get; set; }
        [Required(ErrorMessage = "مبلغ را وارد کنید")]
        [Display(Name = "(ریال) مبلغ شارژ تا :")]
        [DisplayFormat(DataFormatString = "{0:#,##}", ApplyFormatInEditMode = true)]
        public decimal EndAmount { get; set; }
        /// <summary>
        /// UseOnlyOnceTimes and MaxNumberOfCodeUses are stored side by side, and nothing in this
        /// class reconciles them.
        /// </summary>
        [Display(Name = "فقط یکبار استفاده شود")]
        public bool UseOnlyOnceTimes { get; set; }
        public DiscountStatus Status { get; set; }
        public Common.Enums.UsageDiscountCodeBasedOnPaymentType UsageBasedOnPaymentType { get; set; }
        public int? UsableParentId { get; set; }
        [Required(ErrorMessage = "مقدار عددی را وارد کنید")]
        [Display(Name = "حداکثر تعداد دفعات قابل استفاده")]
        public int MaxNumberOfCodeUses { get; set; }

    }
}
