/*
 * Holds the Rahyab carrier's connection, login, default sender number and unit price as plain
 * properties with Persian display labels.
 */
using System.ComponentModel.DataAnnotations;

namespace SMSPanel.Domain.Models
{
    /// <summary>
    /// Account and gateway of the Rahyab carrier, from the Rahyab section.
    /// </summary>
    public class RahyabSetting
    {
        [Display(Name = "شناسه بچ")]
        public string BatchId { get; set; }

        [Display(Name = "شرکت")]
        public string Company { get; set; }

        [Display(Name = "شماره پيش فرض")]
        public string DefaultNumber { get; set; }

        [Display(Name = "آدرس آی پی")]
        public string IpAddress { get; set; }

        [Display(Name = "رمز عبور")]
        public string Password { get; set; }

        /// <summary>
        /// Port is a short, so it holds values up to 32767 only.
        /// </summary>
        [Display(Name = "پورت")]
        public short Port { get; set; }

        /// <summary>
        /// SmsUnitPrice is a decimal, so prices keep exact fractional amounts.
        /// </summary>
        [Display(Name = "قیمت واحد پیامک")]
        public decimal SmsUnitPrice { get; set; }

        [Display(Name = "نام کاربری")]
        public string User { get; set; }
    }
}
