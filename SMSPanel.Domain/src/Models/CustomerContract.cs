/*
 * Holds one customer contract row, keyed by ID and linked to a user through UserId, with an
 * optional minimum charge.
 */
using SMSPanel.Domain.Abstract;
using System.ComponentModel.DataAnnotations;

namespace SMSPanel.Domain.Models
{
    public class CustomerContract : CommonModelEntity
    {
        [Key]
        public int ID { get; set; }
        public int UserId { get; set; }
        public decimal? MinimumCharge { get; set; }
        public string PurchaseCommitments { get; set; }
        public string UserEvents { get; set; }
    }
}
