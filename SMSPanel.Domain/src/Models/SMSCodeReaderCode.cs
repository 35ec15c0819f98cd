/*
 * Defines one code belonging to a code reader: its required code text and answer text, an optional
 * maximum answer count, and an optional validity window. It links back to its parent through
 * SMSCodeReaders_ID and SmsCodeReader.
 */
using System;
using System.ComponentModel.DataAnnotations;
using SMSPanel.Domain.Abstract;

namespace SMSPanel.Domain.Models
{
    public class SMSCodeReaderCode : CommonModelEntity
    {
        public int ID { get; set; }

        [Display(Name = "کد خوان")]
        [Required]
        public int SMSCodeReaders_ID { get; set; }

        [Display(Name = "کد")]
        [Required]
        public string Code { get; set; }

        [Display(Name = "جواب")]
        [Required]
        public string Answer { get; set; }

        /// <summary>
        /// The count and both window bounds are nullable, so each may be left without a value
        /// independently.
        /// </summary>
        [Display(Name = "حداکثر تعداد جواب")]
        public int? MaxAnswerCount { get; set; }

        [Display(Name = "زمان اعتبار جواب از")]
        public DateTime? ValidStartDateTime { get; set; }

        [Display(Name = "زمان اعتبار جواب تا")]
        public DateTime? ValidEndDateTime { get; set; }

        public virtual SMSCodeReader SmsCodeReader { get; set; }
    }
}
