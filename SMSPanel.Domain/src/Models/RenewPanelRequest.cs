using SMSPanel.Domain.Abstract;
using System;
using System.ComponentModel.DataAnnotations;

namespace SMSPanel.Domain.Models
{
    /// <summary>
    /// A user's request to renew the panel, with its price and, once paid, the payment it belongs
    /// to. A cartable task can come from it (Cartable.RenewPanelRequests_ID_From).
    /// </summary>
    public class RenewPanelRequest : CommonModelEntity
    {
        public int ID { get; set; }

        /// <summary>
        /// Null until a payment is linked to the request.
        /// </summary>
        public int? Payments_ID { get; set; }

        [Display(Name = "تایید شده")]
        public bool IsApproved { get; set; }

        [Display(Name = "مبلغ")]
        public decimal Price { get; set; }

        [Display(Name = "توضیحات")]
        public string Desc { get; set; }

        public int Users_ID_Creator { get; set; }
        public int Users_ID_LastChanger { get; set; }
        public DateTime CreateDateTime { get; set; }
        public DateTime LastChangeDateTime { get; set; }
        public string CreatorIP { get; set; }
        public string LastChangerIP { get; set; }

        public virtual Payment Payment { get; set; }
        public virtual User Creator { get; set; }
        public virtual User LastChanger { get; set; }
    }
}
