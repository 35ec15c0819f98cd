/*
 * View model for one VIP user. It gathers profile data, rial credit, counts, profit and a sort
 * key, with nested tariff dropdowns, a route select list and chart points. It uses System.Web.Mvc
 * SelectListItem, so it depends on ASP.NET MVC.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Web.Mvc;

namespace SMSPanel.Domain.Models
{
    public class VIPUserInfoModel
    {
        public int UserId { get; set; }

        [Display(Name = "نام شرکت")]
        public string Company { get; set; }

        public string FirstName { get; set; }

        public string LastName { get; set; }

        public string Username { get; set; }

        public DateTime MembershipDate { get; set; }

        [Display(Name = "شماره")]
        public string MobileNumber { get; set; }

        [Display(Name = "مانده شارژ")]
        public Nullable<decimal> UserRialCredit { get; set; }

        [Display(Name = "تعداد پیام های ارسالی")]
        public Nullable<int> TotalSentCount { get; set; }

        [Display(Name = "تعداد شماره ها")]
        public Nullable<int> TotalNumbersCount { get; set; }

        [Display(Name = "سود")]
        public decimal Porfit { get; set; }

        /// <summary>
        /// An int sort key whose values are not defined in this class.
        /// </summary>
        public int SortBy { get; set; }

        /// <summary>
        /// Holds the per-operator dropdowns from VIPUserTariffsModel.
        /// </summary>
        public VIPUserTariffsModel  VIPUserTariffs { set; get; }

        public IEnumerable<SelectListItem> SMSRoute { get; set; }

        public IEnumerable<VIPUserChartDataModel> VIPUserChartDatas { set; get; }
    }
}
