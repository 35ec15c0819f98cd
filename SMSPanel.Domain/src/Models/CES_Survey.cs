/*
 * Records one survey entry: a score id, a user product and an optional phone-book group, with
 * creation time and IP but no last-change fields.
 */
using System;
using System.ComponentModel.DataAnnotations;
using SMSPanel.Domain.Abstract;

namespace SMSPanel.Domain.Models
{
    public class CES_Survey : CommonModelEntity
    {
        public int ID { get; set; }

        [Display(Name = "امتیاز")]
        public int Scores_ID { get; set; }

        public int UserProduct_ID { get; set; }

        public int? PhoneBooksInGroups_ID { get; set; }

        public DateTime CreateDateTime { get; set; }
        public string CreatorIP { get; set; }

        public virtual UserProduct UserProduct { get; set; }

    }
}
