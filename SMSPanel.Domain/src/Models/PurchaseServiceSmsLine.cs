/*
 * Records a priced purchase of an SMS line, with its payment status and audit data;
 * PurchaseServiceSmsLineList is the row shape for listing such purchases by line number.
 */
using SMSPanel.Domain.Abstract;
using SMSPanel.Domain.Enums;
using System;
using System.ComponentModel.DataAnnotations;

namespace SMSPanel.Domain.Models
{
    public class PurchaseServiceSmsLine : CommonModelEntity
    {
        public int ID { get; set; }
        public int SMSLines_ID { get; set; }
        /// <summary>
        /// Stored as a whole int; the list model exposes the price as a decimal, which holds any
        /// int exactly.
        /// </summary>
        [Display(Name = "قیمت خط")]
        [Required(ErrorMessage = "قیمت خط را وارد نمایید")]
        public int SmsLinePrice { get; set; }
        public Boolean IsActive { get; set; }
        [Display(Name = "شرح")]
        public string Desc { get; set; }
        public PurchaseServiceSmsLinePaymentStatus PaymentStatus { get; set; }

        public int Users_ID_Creator { get; set; }
        public int Users_ID_LastChanger { get; set; }
        public DateTime CreateDateTime { get; set; }
        public DateTime LastChangeDateTime { get; set; }

        public string CreatorIP { get; set; }
        public string LastChangerIP { get; set; }

        public virtual User Creator { get; set; }

        public virtual User LastChanger { get; set; }

        public virtual SMSLine Line { get; set; }
    }

    public class PurchaseServiceSmsLineList
    {
        /// <summary>
        /// Id, PaymentStatus and CreateDateTime are nullable, so a row can carry a line with these
        /// left unset, while SmsLineId always has a value.
        /// </summary>
        public int? Id { get; set; }
        public PurchaseServiceSmsLinePaymentStatus? PaymentStatus { get; set; }
        public string LineNumber { get; set; }
        public int SmsLineId { get; set; }

        public decimal ServiceLinePrice { get; set; }
        public string Desc { get; set; }
        public DateTime? CreateDateTime { get; set; }
    }
}
