using System;
using System.ComponentModel.DataAnnotations;

namespace SMSPanel.Domain.Models
{
    /// <summary>
    /// Gateway account settings for each provider.
    /// </summary>
    public class NewsSetting
    {

        //--------------------------------------------------------اطلاعات نماینده
        /// <summary>
        /// نام کاربری نماینده
        /// </summary>
        [Display(Name="نام کاربری نماینده")]
        public String ResellerUser { get; set; }
        //--------------------------------------------------------اطلاعات سیگنال
        /// <summary>
        /// نام کاربری سیگنال
        /// </summary>
        [Display(Name = "نام کاربری سیگنال")]
        public String SignalUser { get; set; }
        /// <summary>
        /// رمز عبور سیگنال
        /// </summary>
        [Display(Name = "رمز عبور سیگنال")]
        public String SignalPassword { get; set; }

        //--------------------------------------------------------اطلاعات پیامک ملی
        /// <summary>
        /// نام کاربری پیامک ملی
        /// </summary>
        [Display(Name = "نام کاربری پیامک ملی")]
        public String PMeliUser { get; set; }
        /// <summary>
        /// رمز عبور پیامک ملی
        /// </summary>
        [Display(Name = "رمز عبور پیامک ملی")]
        public String PMeliPassword { get; set; }

        //--------------------------------------------------------اطلاعات هدهد
        /// <summary>
        /// نام کاربری پیامک هدهد
        /// </summary>
        [Display(Name = "نام کاربری پیامک هدهد")]
        public String HodHodUser { get; set; }
        /// <summary>
        /// رمز عبور پیامک هدهد
        /// </summary>
        [Display(Name = "رمز عبور پیامک هدهد")]
        public String HodHodPassword { get; set; }


        //--------------------------------------------------------اطلاعات آسیاتک مستقیم
        /// <summary>
        /// نام کاربری پیامک آسیاتک مستقیم
        /// </summary>
        [Display(Name = "نام کاربری پیامک آسیاتک مستقیم")]
        public String AtUser { get; set; }
        /// <summary>
        /// رمز عبور پیامک آسیاتک مستقیم
        /// </summary>
        [Display(Name = "رمز عبور پیامک آسیاتک مستقیم")]
        public String AtPassword { get; set; }
 
        //-------------------------------------------------------- شماره پيش فرض سيگنال
        /// <summary>
        /// شماره پيش فرض سيگنال
        /// </summary>
        [Display(Name = "شماره پيش فرض سیگنال")]
        public String SignalDefaultNumber { get; set; }



        //-------------------------------------------------------- شماره پيش فرض سامان
        /// <summary>
        /// شماره پيش فرض سامان
        /// </summary>
        [Display(Name = "شماره پيش فرض سامان")]
        public String CandooDefaultNumber { get; set; }

        //--------------------------------------------------------
        /// <summary>
        /// نام کاربری گاما
        /// </summary>
        [Display(Name = "نام کاربری گاما")]
        public String GamaUser { get; set; }
        /// <summary>
        /// رمز عبور گاما
        /// </summary>
        [Display(Name = "رمز عبور گاما")]
        public String GamaPassword { get; set; }


        /// <summary>
        /// نام کاربری کندو
        /// </summary>
        [Display(Name = "نام کاربری کندو")]
        public String CandooUser { get; set; }
        /// <summary>
        /// رمز عبور کندو
        /// </summary>
        [Display(Name = "رمز عبور کندو")]
        public String CandooPassword { get; set; }



        /// <summary>
        /// تعداد ترد کندو
        /// </summary>
        [Display(Name = "تعداد ترد کندو")]
        public String CandooThreadCount { get; set; }

        /// <summary>
        /// Integer, unlike the thread count above.
        /// </summary>
        [Display(Name = "تعداد بچ کندو")]
        public int CandooBatchCount { get; set; }
    }
}
