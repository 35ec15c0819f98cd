/*
 * Carries a natural person's name, national ID, address and contact fields for display and
 * binding. Only FistName carries Required, so the other fields may be left empty as far as
 * annotations go.
 */
using SMSPanel.Domain.Enums;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace SMSPanel.Domain.Models
{
    public class RealPersinInfo
    {

        /// <summary>
        /// Has no access modifier, so it is private: only code inside this class can read or set
        /// it, and model binding does not see it.
        /// </summary>
        UserMembershipType UserMembershipType { get; set; }


        /// <summary>
        /// نام
        /// </summary>
        [DisplayName("نام")]
        [Required(ErrorMessage = "لطفا {0} را مشخص نمایید")]
        public string FistName { get; set; }

        /// <summary>
        /// نام خانوداگی
        /// </summary>
        [DisplayName("نام خانوداگی")]
        public string LastName { get; set; }


        /// <summary>
        /// کد ملی
        /// </summary>
        [DisplayName("کد ملی")]
        public string NationalId { get; set; }

        /// <summary>
        /// ادرس پستی
        /// </summary>
        [DisplayName("آدرس پستی")]
        public string Address { get; set; }



        /// <summary>
        /// تلفن ثابت
        /// </summary>
        [DisplayName("تلفن ثابت")]
        public string FixLine { get; set; }

        /// <summary>
        /// Plain string with no phone-format attribute, so any text passes validation here.
        /// </summary>
        [DisplayName("تلفن همراه")]
        public string Mobile { get; set; }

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
        /// Like the other address fields, it is optional and unformatted.
        /// </summary>
        [DisplayName("کد پستی")]
        public string ZipCode { get; set; }


    }

}
