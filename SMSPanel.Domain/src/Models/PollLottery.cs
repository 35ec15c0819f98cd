/*
 * Links a lottery entry to one poll respondent; a respondent can hold several, since
 * PollRespondent keeps a collection of these.
 */
using SMSPanel.Domain.Abstract;
using System.ComponentModel.DataAnnotations;
using System.Diagnostics.CodeAnalysis;

namespace SMSPanel.Domain.Models
{
    public class PollLottery : CommonModelEntity
    {
        #region Properties
        public int ID { get; set; }
        /// <summary>
        /// On a non-nullable int, Required always finds a value; an unset key stays 0.
        /// </summary>
        [Display(Name = "پاسخ دهنده")]
        [Required]
        public int PollRespondents_ID { get; set; }
        #endregion Properties

        #region Navigation Properties
        public virtual PollRespondent PollRespondent { get; set; }
        #endregion Navigation Properties
    }
}
