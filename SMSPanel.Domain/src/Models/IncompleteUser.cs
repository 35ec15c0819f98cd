/*
 * Pairs an owning User, by Users_ID and Owner, with an ASP.NET membership account, by its Guid key
 * aspnet_Users_ID and AspnetUser. Both keys carry Required, so forms demand each one.
 */
using SMSPanel.Domain.Abstract;
using System;
using System.ComponentModel.DataAnnotations;

namespace SMSPanel.Domain.Models
{
    public class IncompleteUser : CommonModelEntity
    {
        public int ID { get; set; }

        [Display(Name = "صاحب کاربر ناقص")]
        [Required(ErrorMessage = "لطفا صاحب کاربر ناقص را وارد کنید")]
        public int Users_ID { get; set; }

        [Display(Name = "کاربر ناقص")]
        [Required(ErrorMessage = "لطفا کاربر ناقص را وارد کنید")]
        public Guid aspnet_Users_ID { get; set; }
         
        public virtual User Owner { get; set; }

        public virtual aspnet_Users AspnetUser { get; set; }
    }
}
