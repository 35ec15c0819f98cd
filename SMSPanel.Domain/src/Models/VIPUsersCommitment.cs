/*
 * A user's commitments: an optional minimum charge in rial, purchase commitment text, event text
 * and an optional event time. It has no base class.
 */
using SMSPanel.Domain.Abstract;
using System;
using System.ComponentModel.DataAnnotations;

namespace SMSPanel.Domain.Models
{
    public class VIPUsersCommitment
    {
        public int UserId { get; set; }

        [Display(Name = "حداقل میزان شارژ")]
        public Nullable<decimal> MinimumChargeOnRial { get; set; }

        [Display(Name = "تعهدات خرید")]
        public string PurchaseCommitmentDesc { get; set; }

        [Display(Name = "رویداد")]
        public string EventDesc { get; set; }

        public Nullable<DateTime> EventDateTime { get; set; }
    }
}
