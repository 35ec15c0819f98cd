/*
 * One message template: its pattern, its short form, its type, an active flag and an optional
 * expiry date.
 */
using SMSPanel.Domain.Enums;
using System;

namespace SMSPanel.Domain.Models
{
    public class TemplateList
    {
        public int ID { get; set; }

        public String Pattern { get; set; }

        public String ShortPattern { get; set; }

        public TemplateType Type { get; set; }

        public Boolean IsActive { get; set; }

        /// <summary>
        /// Null means no expiry date is set.
        /// </summary>
        public Nullable<DateTime> ValidToDate { get; set; }
    }
}
