/*
 * Defines one respondent to a code reader: the number that answered, the answer text, and whether
 * it was correct. It also holds the lottery entries that reference this respondent.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using SMSPanel.Domain.Abstract;

namespace SMSPanel.Domain.Models
{
    public class SMSCodeReaderRespondent : CommonModelEntity
    {
        /// <summary>
        /// The lottery collection starts as an empty list, so a new respondent never has a null
        /// collection.
        /// </summary>
        public SMSCodeReaderRespondent()
        {
            SMSCodeReaderLottery = new List<SMSCodeReaderLottery>();
        }
        public int ID { get; set; }

        [Display(Name = "کد خوان")]
        [Required]
        public int SMSCodeReaders_ID { get; set; }

        [Display(Name = "شماره")]
        [Required]
        public string Number { get; set; }

        [Display(Name = "جواب")]
        [Required]
        public string Answer { get; set; }

        [Display(Name = "نوع پاسخ")]
        [Required]
        public bool IsCorrect { get; set; }

        public virtual SMSCodeReader SmsCodeReader { get; set; }
        public virtual ICollection<SMSCodeReaderLottery> SMSCodeReaderLottery { get; set; }
    }
}
