/*
 * Links an owner user to a slave user through two int ids, each with its own User navigation
 * property. Also defines a small id and username pair that does not derive from CommonModelEntity.
 */
using SMSPanel.Domain.Abstract;
using System.ComponentModel.DataAnnotations;

namespace SMSPanel.Domain.Models
{
    /// <summary>
    /// جدول کارتابل دسترسی های کاربرن نمایندگی 
    /// </summary>
    public class UserAccessCartable : CommonModelEntity
    {
        public int ID { get; set; }

        [Display(Name = "کاربر")]
        public int Users_ID_Owner { get; set; }

        [Display(Name = "کارتابل کارمند")]
        [Required(ErrorMessage = "لطفا {0} را مشخص نمایید")]
        public int Users_ID_Slave { get; set; }


        //_____________ Relationships:

        public virtual User Owner { get; set; }

        /// <summary>
        /// Both navigations point at User, so each one must pair with its own id field.
        /// </summary>
        public virtual User Slave { get; set; }
    }

    public class UserAccountsInfoModel
    {
        public int UserId { get; set; }

        public string UserName { get; set; }
    }
}
