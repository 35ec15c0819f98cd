/*
 * A subject that many lines can point to. SMSLines is the reverse side of SMSLine.Subject and
 * SmslinesSubjects_Id.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using SMSPanel.Domain.Abstract;

namespace SMSPanel.Domain.Models
{
    public class SMSLinesSubjects : CommonModelEntity
    {
        public SMSLinesSubjects()
        {
            // Starts as an empty list, so items can be added to a new object.
            SMSLines = new List<SMSLine>();
        }

        public int ID { get; set; }

        [Display(Name = "موضوع فعالیت خط")]
        public string Subject { get; set; }

        public virtual ICollection<SMSLine> SMSLines { get; set; }
    }
}
