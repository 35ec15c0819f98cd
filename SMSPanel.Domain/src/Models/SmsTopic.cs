/*
 * Describes an SMS topic together with up to two line choices, both as IDs and as number strings,
 * plus creator audit fields.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Web.Mvc;

namespace SMSPanel.Domain.Models
{
    public class SmsTopic
    {

        [Display(Name = "کد")]
        public int Id { get; set; }

        /// <summary>
        /// The only field marked Required; {0} in the message is filled with the display name.
        /// </summary>
        [Display(Name = "موضوع پیامک")]
        [Required(ErrorMessage = "لطفا {0} را وارد نمایید")]
        public string Topic { get; set; }

        /// <summary>
        /// Both line IDs are nullable, so a topic can have no line, one line or two.
        /// </summary>
        [Display(Name = "خط")]
        public int? SMSLine_Id { get; set; }

        [Display(Name = "خط2")]
        public int? SMSLine_Id_2 { get; set; }
        /// <summary>
        /// Drop-down options for a view to bind to; they are not part of the topic's own data.
        /// </summary>
        public IEnumerable<SelectListItem> SmsLinesSaman { get; set; }

        /// <summary>
        /// Number strings kept next to the IDs above; nothing here keeps the two in step.
        /// </summary>
        [Display(Name = "خط")]
        public string  SmsLineNumber { get; set; }

        [Display(Name = "خط2")]
        public string SmsLineNumber2 { get; set; }

        //-------------------------------------------غير عمومي

        public int Users_ID_Creator { get; set; }
        public DateTime CreateDateTime { get; set; }
        public string CreatorIP { get; set; }

    }
}
