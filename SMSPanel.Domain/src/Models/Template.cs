/*
 * Entity for a message template: the pattern text, its shortened form, type, active and
 * auto-confirm switches, an optional validity date and paired allowed/not-allowed flags per
 * gateway. Data annotations give each property a display label and, where marked required, a
 * validation message.
 */
using SMSPanel.Domain.Abstract;
using SMSPanel.Domain.Enums;
using System;
using System.ComponentModel.DataAnnotations;

namespace SMSPanel.Domain.Models
{
    /// <summary>
    /// Message template checked against outgoing text.
    /// </summary>
    public class Template : CommonModelEntity
    {
        
        public Template()
        {
        }

        public int ID { get; set; }

        /// <summary>
        /// When validation fails, DataAnnotations fills the {0} in ErrorMessage with this
        /// property's Display name.
        /// </summary>
        [Display(Name = "قالب")]
        [Required(ErrorMessage = "لطفا {0} را وارد نمایید")]
        public string Pattern { get; set; }


        /// <summary>
        /// Shortened form of Pattern used when comparing messages.
        /// </summary>
        [Display(Name = "قالب(جهت مقایسه)")]
        public string ShortPattern { get; set; }

        [Display(Name = "نوع قالب")]
        [Required(ErrorMessage = "لطفا {0} را وارد نمایید")]
        public TemplateType Type { get; set; }

        /// <summary>
        /// Boolean is not nullable, so the property always holds a value and Required cannot find
        /// it empty.
        /// </summary>
        [Display(Name = "فعال است؟")]
        [Required(ErrorMessage = "لطفا {0} را انتخاب نمایید")]
        public Boolean IsActive { get; set; }

        /// <summary>
        /// Null leaves the date unset. UIHint names the editor template chosen for this property.
        /// </summary>
        [Display(Name = "تاریخ اعتبار تا")]
        [UIHint("AmibPersianDate")]
        public Nullable<DateTime> ValidToDate { get; set; }

        [Display(Name = "تایید خودکار فعال باشد؟")]
        [Required(ErrorMessage = "لطفا {0} را انتخاب نمایید")]
        public Boolean IsAutoConfirm { get; set; }

        /// <summary>
        /// These flags mark the template as allowed or not allowed for each gateway.
        /// </summary>
        [Display(Name = "سامان مجاز")]
        public Boolean Saaman { get; set; }


        /// <summary>
        /// Nothing in this class stops a gateway's allowed and not-allowed flags from both being
        /// true.
        /// </summary>
        [Display(Name = "سامان غیرمجاز")]
        public Boolean SaamanIllegal { get; set; }


        [Display(Name = "هدهد مجاز")]
        public Boolean HodHod { get; set; }

        [Display(Name = "هدهد غیرمجاز")]

        public Boolean HodHodIllegal { get; set; }

    }
}
