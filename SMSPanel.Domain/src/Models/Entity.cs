/*
 * Named entity within a SubSystemType, with IsActive, IsProcess and IsCoding flags and a list of
 * SubEntity records. Display and Required attributes supply the Persian labels and validation
 * messages shown by MVC forms. The ID is marked Required, so forms expect it to be entered rather
 * than generated.
 */
using SMSPanel.Domain.Abstract;
using SMSPanel.Domain.Enums;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace SMSPanel.Domain.Models
{
    public class Entity : CommonModelEntity
    {
        /// <summary>
        /// SubEntities starts empty, so sub-entities can be added to a new entity without a null
        /// check.
        /// </summary>
        public Entity()
        {
            SubEntities = new List<SubEntity>();
        }

        [Display(Name = "کد موجودیت")]
        [Required(ErrorMessage = "لطفا کد موجودیت را وارد کنید")]
        public int ID { get; set; }

        [Display(Name = "زیر سیستم")]
        [Required(ErrorMessage = "لطفا زیر سیستم را وارد کنید")]
        public SubSystemType SubSystemType { get; set; }

        [Display(Name = "نام موجودیت")]
        [Required(ErrorMessage = "لطفا نام موجودیت را وارد کنید")]
        public string Name { get; set; }

        [Display(Name = "وضعیت")]
        public bool IsActive { get; set; }

        [Display(Name = "فرآیند")]
        public bool IsProcess { get; set; }

        [Display(Name = "تعریف پایه")]
        public bool IsCoding { get; set; }

        public virtual ICollection<SubEntity> SubEntities { get; set; }
    }
}
