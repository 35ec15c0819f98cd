/*
 * Entity for a one-time-password line: a required number string, active and default flags, the
 * user id and a required link to a UserLine. The constructor starts each line active and not
 * default.
 */
using SMSPanel.Domain.Abstract;
using SMSPanel.Domain.Enums;
using System.ComponentModel.DataAnnotations;

namespace SMSPanel.Domain.Models
{
    /// <summary>
    /// خطوط ارسال رمز یکبار مصرف برای کاربران 
    /// </summary>
    public class UserOTPLine : CommonModelEntity
    {
        public UserOTPLine()
        {
            IsActive = true;
            IsDefault = false;
        }

        public int ID { get; set; }

        [Display(Name = "شماره خط")]
        [Required(ErrorMessage = "لطفا شماره خط را وارد کنید")]
        public string Number { get; set; }

        [Display(Name = "خط فعال است")]
        public bool IsActive { get; set; }

        [Display(Name = "خط پیش فرض")]
        public bool IsDefault { get; set; }

        [Display(Name = "کاربر استفاده کننده خط")]
        public int User_Id { get; set; }

        /// <summary>
        /// Not nullable, so every OTP line must reference a UserLine. The other side of the link is
        /// UserLine.UserOTPLines.
        /// </summary>
        public int UserLines_Id { get; set; }

        /// <summary>
        /// کاربران خط
        /// </summary>
        public virtual UserLine UserLines { get; set; }
    }
}
