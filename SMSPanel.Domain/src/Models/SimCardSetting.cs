/*
 * Holds plain string values for SIM card gateway accounts, each with a Display name used as its
 * label; most entries pair a user with a password, the reseller entry has only a user, and the
 * signal entry also carries a default sender number.
 */
using System.ComponentModel.DataAnnotations;

namespace SMSPanel.Domain.Models
{
    /// <summary>
    /// Accounts of the SIM card gateways, from the SimCard section; for one account some are also
    /// fixed values.
    /// </summary>
    public class SimCardSetting
    {
        [Display(Name = "نام کاربری نماینده")]
        public string ResellerUser { get; set; }

        [Display(Name = "نام کاربری سیگنال")]
        public string SignalUser { get; set; }

        [Display(Name = "رمز عبور سیگنال")]
        public string SignalPassword { get; set; }

        /// <summary>
        /// A string rather than a number, so any leading zeros of the line number are kept.
        /// </summary>
        [Display(Name = "شماره پيش فرض سیگنال")]
        public string SignalDefaultNumber { get; set; }

        [Display(Name = "نام کاربری آرین تل")]
        public string ArianTellUser { get; set; }

        [Display(Name = "رمز عبور آرین تل")]
        public string ArianTellPassword { get; set; }

        [Display(Name = "نام کاربری پیامک هدهد")]
        public string HodHodUser { get; set; }

        [Display(Name = "رمز عبور پیامک هدهد")]
        public string HodHodPassword { get; set; }

        [Display(Name = "نام کاربری کندو")]
        public string CandooUser { get; set; }

        [Display(Name = "رمز عبور کندو")]
        public string CandooPassword { get; set; }

        [Display(Name = "نام کاربری پیامک ملی")]
        public string PMeliUser { get; set; }

        [Display(Name = "رمز عبور پیامک ملی")]
        public string PMeliPassword { get; set; }
    }
}
