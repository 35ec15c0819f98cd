using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace SMSPanel.Domain.Models
{
    /// <summary>
    /// Company customer details. None of these fields is marked as required here.
    /// </summary>
    public class LegalPersinInfo
    {

        /// <summary>
        ///  نام شرکت
        /// </summary>
        [DisplayName("نام شرکت")]
        public string Company { get; set; }

        /// <summary>
        /// کد اقتصادی
        /// </summary>
        [DisplayName("کد اقتصادی شرکت")]
        public string EconomiCode { get; set; }

        /// <summary>
        /// شناسه ملی شرکت
        /// </summary>
        [DisplayName("شناسه ملی شرکت")]
        public string NationalId { get; set; }

        /// <summary>
        /// شماره ثبت شرکت
        /// </summary>
        [DisplayName("شماره ثبت شرکت")]
        public string CompanyRegisterNo { get; set; }

        /// <summary>
        /// ادرس پستی
        /// </summary>
        [DisplayName("آدرس پستی")]
        public string Address { get; set; }


        /// <summary>
        /// تلفن
        /// </summary>
        [DisplayName("تلفن")]
        public string Phone { get; set; }


        /// <summary>
        /// استان
        /// </summary>
        [DisplayName("استان")]
        public string Province { get; set; }


        /// <summary>
        ///شهر
        /// </summary>
        [DisplayName("شهر")]
        public string City { get; set; }

        /// <summary>
        /// Mobile and postal code carry display names only, with no format validation.
        /// </summary>
        [DisplayName("تلفن همراه")]
        public string Mobile { get; set; }

        [DisplayName("کد پستی")]
        public string ZipCode { get; set; }



    }

}
