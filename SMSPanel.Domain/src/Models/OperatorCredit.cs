/*
 * Models operator credit in three forms: a dated credit entry per route and user, a list row
 * comparing granted and consumed credit, and a dated difference amount per route.
 */
using System;
using System.ComponentModel.DataAnnotations;
using SMSPanel.Domain.Abstract;

namespace SMSPanel.Domain.Models
{
    public class OperatorCredit : CommonModelEntity
    {
        [Display(Name = "شناسه")]
        public int ID { get; set; }
        [Display(Name = "تاریخ")]
        public DateTime Date { get; set; }
        [Display(Name = "اعتبار اپراتور")]
        public decimal Credit { get; set; }
        public int SMSRoutes_Id { get; set; }
        public int Users_Id { get; set; }

        public SMSRoute SMSRoute { get; set; }
    }

    public class OperatorCreditList
    {
        public string RouteNumber { get; set; }
        public decimal Credit { get; set; }
        public decimal ConsumedCredit { get; set; }
        /// <summary>
        /// Computed on each read as consumed minus granted. Credit 100 and ConsumedCredit 30 give
        /// -70, and the balance turns positive only once consumption exceeds the credit.
        /// </summary>
        public decimal Balance => ConsumedCredit - Credit;
        public int TotalRecordsCount { get; set; }
    }

    public class OperatorCreditDifferenceList
    {
        public DateTime DifferenceDateTime { get; set; }
        public decimal DifferenceAmount { get; set; }
        public int SMSRoutId { get; set; }

    }
}
