/*
 * Describes a sub-item under an Entity. It carries flags for being active, being an operation, and
 * being something permissions can be granted on, and it links to its permissions, logs and
 * payments.
 */
using System.ComponentModel.DataAnnotations;
using System.Collections.Generic;
using SMSPanel.Domain.Abstract;

namespace SMSPanel.Domain.Models
{
    public class SubEntity : CommonModelEntity
    {
        /// <summary>
        /// Child collections start empty, so a new instance has non-null lists.
        /// </summary>
        public SubEntity()
        {
            Permissions = new List<Permission>();
            Logs = new List<Log>();
            Payments = new List<Payment>();
        }

        /// <summary>
        /// The inclusive range 1 to int.MaxValue makes validation reject 0 and negative codes, so a
        /// code must be entered explicitly.
        /// </summary>
        [Display(Name = "کد ریز موجودیت")]
        [Range(1, int.MaxValue, ErrorMessage = "لطفا کد ریز موجودیت را وارد کنید")]
        public int ID { get; set; }

        public int Entities_ID { get; set; }

        [Display(Name = "نام ریز موجودیت")]
        [Required(ErrorMessage = "لطفا نام ریز موجودیت را وارد کنید")]
        public string Name { get; set; }

        [Display(Name = "وضعیت(فعال/غیرفعال)")]
        public bool IsActive { get; set; }

        [Display(Name = "آیا عملیات است؟")]
        public bool IsOperation { get; set; }

        [Display(Name = "آیا جزء موارد قابل مجوزدهی است؟")]
        public bool InPermission { get; set; }

        public virtual Entity Entity { get; set; }
        public virtual ICollection<Permission> Permissions { get; set; }
        public virtual ICollection<Log> Logs { get; set; }
        public virtual ICollection<Payment> Payments { get; set; }
    }
}
