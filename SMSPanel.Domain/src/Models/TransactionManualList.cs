/*
 * One row of a manual transaction listing, with its amount, credit, optional tariff price and bank
 * account, and a user name.
 */
using System;
using SMSPanel.Common.Enums;
using SMSPanel.Domain.Enums;

namespace SMSPanel.Domain.Models
{
    public class TransactionManualList
    {
        public int ID { get; set; }
        public TransactionType TransactionType { get; set; }
        public DateTime TransactionDateTime { get; set; }
        public decimal Amount { get; set; }
        public decimal Credit { get; set; }
        /// <summary>
        /// The nullable members can be absent for a row, unlike Amount and Credit.
        /// </summary>
        public decimal? TariffUnitPrice { get; set; }
        public Int32? BankAccountId { get; set; }
        public String Desc { get; set; }

        /// <summary>
        /// Carried on every row, so each row reports the total count of the whole result.
        /// </summary>
        public Int32 TotalRecordsCount { get; set; }
        public string UserName { get; set; }
    }
}
