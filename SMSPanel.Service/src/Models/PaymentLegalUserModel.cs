/*
 * Plain data holder for a payment: ids, creator user id, user name, optional date, amount, and
 * optional current and previous invoice ids.
 */
using System;

namespace SMSPanel.Service.Models
{
    public class PaymentLegalUserModel
    {
        public int PaymentID { get; set; }
        public int Users_ID_Creator { get; set; }
        public string UserName { get; set; }
        public DateTime? PaymentDate { get; set; }
        public decimal PayAmount { get; set; }
        public int? InvoiceID { get; set; }
        public int? PreviousInvoiceID { get; set; }
    }
}
