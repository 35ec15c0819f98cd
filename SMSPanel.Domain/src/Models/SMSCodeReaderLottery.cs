/*
 * Records one lottery entry that points to a code-reader respondent through a required id and a
 * navigation property.
 */
using System.ComponentModel.DataAnnotations;
using SMSPanel.Domain.Abstract;

namespace SMSPanel.Domain.Models
{
    public class SMSCodeReaderLottery : CommonModelEntity
    {
        public int ID { get; set; }

        [Display(Name = "پاسخ دهنده")]
        [Required]
        public int SMSCodeReaderRespondents_ID { get; set; }

        public virtual SMSCodeReaderRespondent SMSCodeReaderRespondent { get; set; }


    }
}
