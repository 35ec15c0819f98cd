/*
 * Stores a phone number that belongs to a user and is tagged with its mobile operator, built on
 * the shared model base class.
 */
using SMSPanel.Common.Enums;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using SMSPanel.Domain.Abstract;

namespace SMSPanel.Domain.Models
{
    public class ProviderHealthCheckList : CommonModelEntity
    {
        public int ID { get; set; }

        public int UserId { get; set; }
        public string Number { get; set; }

        public OperatorType MobileOperator { get; set; }

        /// <summary>
        /// Feedback entries linked to this number.
        /// </summary>
        public virtual ICollection<ProviderHealthCheckFeedback> ProviderHealthCheckFeedbacks { get; set; }
    }
}
