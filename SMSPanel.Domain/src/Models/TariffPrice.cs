/*
 * Prices one tariff on one route and, optionally, one line. It holds decimal English and Farsi
 * factors, a receive factor, Irancell and Rightel ratios and an optional refund method, plus audit
 * fields and links to the tariff, route, line and users.
 */
using SMSPanel.Common.Enums;
using SMSPanel.Domain.Abstract;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace SMSPanel.Domain.Models
{
    public class TariffPrice : CommonModelEntity
    {
        public int ID { get; set; }

        public int Tariffs_ID { get; set; }

        /// <summary>
        /// SMSRoutes_ID is a plain int while SMSLines_ID is nullable, so a price always names a
        /// route and may also name a single line.
        /// </summary>
        [Display(Name = "مسیر")]
        [Required(ErrorMessage = "لطفا {0} را انتخاب نمایید")]
        public int SMSRoutes_ID { get; set; }

        [Display(Name = "خط")]
        public int? SMSLines_ID { get; set; }

        /// <summary>
        /// Nullable, so a price may carry no refund method at all; TariffPriceList holds a
        /// non-nullable field of the same enum.
        /// </summary>
        [Display(Name = "نحوه برگشت هزینه")]
        public TariffPriceRefundCostType? RefundCostType { get; set; }

        /// <summary>
        /// En, Fa and IrancellRatio share the inclusive range 0.001 to 9999.999, so 0 fails and
        /// 0.001 passes; ReceiveCost and RightelRatio have only Required and no range.
        /// </summary>
        [Display(Name = "ضریب انگلیسی همراه اول")]
        [Required(ErrorMessage = "لطفا {0} را وارد کنید")]
        [Range(0.001, 9999.999, ErrorMessage = "{0} باید در بازه ی 0/001 تا 9999/999 باشد")]
        public decimal En { get; set; }

        [Display(Name = "ضریب فارسی همراه اول")]
        [Required(ErrorMessage = "لطفا {0} را وارد کنید")]
        [Range(0.001, 9999.999, ErrorMessage = "{0} باید در بازه ی 0/001 تا 9999/999 باشد")]
        public decimal Fa { get; set; }

        [Display(Name = "ضریب دریافت")]
        [Required(ErrorMessage = "لطفا {0} را وارد کنید")]
        public decimal ReceiveCost { get; set; }

        [Display(Name = "ضریب ایرانسل")]
        [Required(ErrorMessage = "لطفا {0} را وارد کنید")]
        [Range(0.001, 9999.999, ErrorMessage = "{0} باید در بازه ی 0/001 تا 9999/999 باشد")]
        public decimal IrancellRatio { get; set; }

        [Display(Name = "ضریب رایتل")]
        [Required(ErrorMessage = "لطفا {0} را وارد کنید")]
        public decimal RightelRatio { get; set; }

        public int Users_ID_Creator { get; set; }

        public int Users_ID_LastChanger { get; set; }

        public DateTime CreateDateTime { get; set; }

        public DateTime LastChangeDateTime { get; set; }

        public string CreatorIP { get; set; }

        public string LastChangerIP { get; set; }

        public virtual Tariff Tariff { get; set; }

        public virtual SMSRoute SMSRoute { get; set; }

        public virtual SMSLine SMSLine { get; set; }

        public virtual User Creator { get; set; }

        public virtual User LastChanger { get; set; }
    }
}
