/*
 * Flat row with one route and three decimal tariff rates, one for each mobile operator, for a
 * user.
 */
using SMSPanel.Common.Enums;
using System.ComponentModel.DataAnnotations;
using System.Web.Mvc;

namespace SMSPanel.Domain.Models
{
    public class VIPUserTariffsDbModel
    {
        public int UserId { get; set; }

        public SMSRoutes SMSRoute { get; set; }

        [Display(Name = "نرخ تعرف های ایرانسل")]
        public decimal MTNTariff { get; set; }

        [Display(Name = "نرخ تعرفه تمام شده همراه اول")]
        public decimal MCITariff { get; set; }

        [Display(Name = "نرخ تعرفه تمام شده رایتل")]
        public decimal RightelTariff { get; set; }

    }
}
