/*
 * Holds an OTP send outcome; each property carries a Persian Display label, and Status is a single
 * byte, from 0 to 255.
 */
using System.ComponentModel.DataAnnotations;

namespace SMSPanel.Service.Models
{
    public class OTPSendResultModel
    {
        [Display(Name = "آی دی برگشتی به کاربر")]
        public long RecId { get; set; }

        [Display(Name = "عدد برگشتی به کاربر")]
        public int ReturnedNumber { get; set; }

        [Display(Name = "وضعیت برگشتی")]
        public byte Status { get; set; }

        [Display(Name = "آی دی ارسال وب سرویس")]
        public int WebServiceId { get; set; }
    }
}
