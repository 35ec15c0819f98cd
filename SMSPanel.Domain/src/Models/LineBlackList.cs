/*
 * Stores a sender line number and a recipient mobile as a pair, with the time the entry was made.
 */
using System;
using System.ComponentModel.DataAnnotations;
using SMSPanel.Domain.Abstract;

namespace SMSPanel.Domain.Models
{
    public class LineBlackList : CommonModelEntity
    {
        /// <summary>
        /// Both numbers below are plain strings, so no format or uniqueness is enforced in this
        /// class.
        /// </summary>
        [Display(Name = "شناسه")]
        public int Id { get; set; }

        /// <summary>
        ///  شماره فرستنده
        /// </summary>
        [Display(Name = "شماره فرستنده")]
        public string SmsLinesNumber { get; set; }

        /// <summary>
        /// شماره گیرنده
        /// </summary>
        [Display(Name = "شماره گیرنده")]
        public string Mobile { get; set; }

        /// <summary>
        /// A non-nullable DateTime, so it holds DateTime.MinValue unless it is assigned.
        /// </summary>
        [Display(Name = "تاریخ انجام")]
        public DateTime CreateDateTime { get; set; }

    }
}
