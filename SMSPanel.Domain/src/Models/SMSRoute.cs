/*
 * Defines a number prefix route with a name, display order, active flag and description. It also
 * holds the lines, tariff prices, line requests, line tariff prices and operator credits attached
 * to the route.
 */
using System.ComponentModel.DataAnnotations;
using System.Collections.Generic;
using SMSPanel.Domain.Abstract;

namespace SMSPanel.Domain.Models
{
    public class SMSRoute : CommonModelEntity
    {
        /// <summary>
        /// Starts every collection empty, so callers can add to a new route or loop over its
        /// children without a null check.
        /// </summary>
        public SMSRoute()
        {
            SMSLines = new List<SMSLine>();
            TariffPrices = new List<TariffPrice>();
            LinesRequests= new List<LineRequest>();
            LineTariffPrices= new List<LineTariffPrice>();
            OperatorCredits= new List<OperatorCredit>();
        }

        [Display(Name = "کد پیش شماره")]
        [Required(ErrorMessage = "لطفا کد پیش شماره را وارد کنید")]
        public int ID { get; set; }

        [Display(Name = "نام پیش شماره")]
        [Required(ErrorMessage = "لطفا نام پیش شماره را وارد کنید")]
        public string Name { get; set; }

        [Display(Name = "پیش شماره")]
        [Required(ErrorMessage = "لطفا پیش شماره را وارد کنید")]
        public string Number { get; set; }

        [Display(Name = "اولویت نمایش")]
        public int ViewOrder { get; set; }

        [Display(Name = "پیش شماره فعال باشد؟")]
        public bool IsActive { get; set; }

        [Display(Name = "شرح وضعیت")]
        public string Desc { set; get; }

        public virtual ICollection<SMSLine> SMSLines { get; set; }

        public virtual ICollection<TariffPrice> TariffPrices { get; set; }

        public virtual ICollection<LineRequest> LinesRequests { get; set; }

        public virtual ICollection<LineTariffPrice> LineTariffPrices { get; set; }

        public virtual ICollection<OperatorCredit> OperatorCredits { get; set; }
    }
    /// <summary>
    /// A separate small type that holds only an active flag and a description; it shares two of
    /// SMSRoute's fields but is not linked to it.
    /// </summary>
    public class SMSRouteUsers
    {
        public  bool IsActive { get; set; }
        public  string Desc { set; get; }
    }
}
