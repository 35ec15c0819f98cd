/*
 * Records one phone number's answer to a poll and whether it counted as correct, with the lottery
 * entries linked to it.
 */
using System.Collections.Generic;
using SMSPanel.Domain.Abstract;
using System.ComponentModel.DataAnnotations;

namespace SMSPanel.Domain.Models
{
    public class PollRespondent : CommonModelEntity
    {
        /// <summary>
        /// Starts PollLotteries empty, so entries can be added to a new respondent at once.
        /// </summary>
        public PollRespondent()
        {
            this.PollLotteries = new List<PollLottery>();
        }
        public int ID { get; set; }
        [Display(Name = "نظرسنجی")]
        [Required]
        public int Polls_ID { get; set; }
        /// <summary>
        /// Number is a string, so Required rejects both null and empty text.
        /// </summary>
        [Display(Name = "شماره")]
        [Required]
        public string Number { get; set; }
        [Display(Name = "جواب")]
        public string Answer { get; set; }
        [Display(Name = "نوع پاسخ")]
        public bool IsCorrect { get; set; }

        public virtual Poll Poll { get; set; }
        public virtual ICollection<PollLottery> PollLotteries { get; set; }
    }
}
