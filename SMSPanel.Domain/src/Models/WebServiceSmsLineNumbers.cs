/*
 * Describes an SMS line number with its route and the change records that refer to it through
 * their LineNumbers link.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using SMSPanel.Common.Enums;
using SMSPanel.Domain.Abstract;

namespace SMSPanel.Domain.Models
{
    public class WebServiceSmsLineNumbers : CommonModelEntity
    {
        [Display(Name = "شناسه")]
        public int Id { get; set; }

        [Required(ErrorMessage = "پر کردن این مقدار اجباری است")]
        [Display(Name = "شماره")]
        public string Number { get; set; }

        /// <summary>
        /// SmsRoute is a non-nullable enum, so Required always finds a value and never fails for
        /// it.
        /// </summary>
        [Required(ErrorMessage = "پر کردن این مقدار اجباری است")]
        [Display(Name = "مسیر")]
        public SMSRoutes SmsRoute { get; set; }

        /// <summary>
        /// This collection has no initialiser, so it stays null until it is assigned or loaded.
        /// </summary>
        public ICollection<WebServiceSmsLineChange> SmsLineChanges { get; set; }
    }
}
