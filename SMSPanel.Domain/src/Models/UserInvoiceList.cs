/*
 * One row of an invoice listing, with its prices and contact fields, and the total record count
 * repeated on each row.
 */
using System;

namespace SMSPanel.Domain.Models
{
    public class UserInvoiceList
   
    {
        public int ID { get; set; }
        public DateTime Date { get; set; }
        public string SSN { get; set; }
        public string Mobile { get; set; }
        public string Tel { get; set; }
        public decimal UnitPrice { get; set; }
        public decimal TotalPrice { get; set; }
        public decimal Discount { get; set; }
        public decimal TaxDuty { get; set; }
        /// <summary>
        /// Stored as its own value: nothing here computes it from the unit price, total, discount
        /// or tax.
        /// </summary>
        public decimal NetPrice { get; set; }
        public string Desc { get; set; }
        public Int32 TotalRecordsCount { get; set; }
    }
}
