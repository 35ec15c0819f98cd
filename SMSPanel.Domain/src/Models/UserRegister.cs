/*
 * Registration form model checked only by data annotations. It is not an entity: it has no base
 * class and no id.
 */
using SMSPanel.Domain.Abstract;
using System;
using System.ComponentModel.DataAnnotations;

namespace SMSPanel.Domain.Models
{
    /// <summary>
    /// کلاس ثبت نام مشتری جدید
    /// </summary>
    public class UserRegister
    {
        [Display(Name = "ایمیل")]
        [Required(ErrorMessage = "لطفا ایمیل را وارد کنید")]
        [RegularExpression("^([0-9a-zA-Z]([-\\.\\w]*[0-9a-zA-Z])*@([0-9a-zA-Z][-\\w]*[0-9a-zA-Z]\\.)+[a-zA-Z]{2,9})$", ErrorMessage = "ایمیل به شکل صحیح وارد نشده است")]
        public string Email { get; set; }

        [Display(Name = "نام کاربری")]
        [Required(ErrorMessage = "لطفا نام کاربری را وارد کنید")]
        public string UserName { get; set; }

        /// <summary>
        /// RegularExpressionAttribute needs the whole value to match, so the value is one of the
        /// listed prefixes followed by exactly nine digits. For example, "09" plus nine digits
        /// gives 11 characters in all.
        /// </summary>
        [Display(Name = "موبایل")]
        [RegularExpression("((\\+989)|(989)|(00989)|(0989)|09|9)\\d{9}", ErrorMessage = "شماره موبایل به شکل صحیح وارد نشده است")]
        [Required(ErrorMessage = "لطفا موبایل را وارد کنید")]
        public string MobileAlias { get; set; }

        [Required(ErrorMessage = "لطفا کلمه عبور را وارد کنید")]
        [StringLength(100, ErrorMessage = "{0} حداقل باید {2} کاراکتر  باشد", MinimumLength = 4)]
        [DataType(DataType.Password)]
        [Display(Name = "کلمه عبور")]
        public string Password { get; set; }

        [DataType(DataType.Password)]
        [Display(Name = "تکرار کلمه عبور")]
        [Compare("Password", ErrorMessage = "کلمه عبور و تکرار آن مطابقت ندارند")]
        public string RepeatPassword { get; set; }

        [Display(Name = "آدرس")]
        [Required(ErrorMessage = "لطفا آدرس را وارد کنید")]
        public string Address { get; set; }

        [Display(Name = "کد پستی")]
        [Required(ErrorMessage = "لطفا کد پستی را وارد نمایید")]
        public string ZipCode { get; set; }

        /// <summary>
        /// Has no annotation, so validation never checks it.
        /// </summary>
        public DateTime CreateDate { get; set; }
    }
}
