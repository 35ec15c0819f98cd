/*
 * Stores a titled list of a given SpecialListType that can be switched on or off. It also carries
 * the usual audit fields: the creator's and last changer's user IDs with navigation properties to
 * those users, the creation and change timestamps, and the IPs they came from.
 */
using SMSPanel.Common.Enums;
using SMSPanel.Domain.Abstract;
using SMSPanel.Domain.Enums;

using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace SMSPanel.Domain.Models
{
    public class SpecialList : CommonModelEntity
    {
        public int ID { get; set; }

        [Display(Name = "نوع لیست")]
        [Required(ErrorMessage = "لطفا نوع لیست را مشخص نمایید")]
        public SpecialListType Type { get; set; }

        [Display(Name = "عنوان")]
        [Required(ErrorMessage = "لطفا عنوان را وارد کنید")]
        public string Title { get; set; }

        [Display(Name = "لیست فعال باشد؟")]
        public bool IsActive { get; set; }

        public int Users_ID_Creator { get; set; }

        public int Users_ID_LastChanger { get; set; }

        public DateTime CreateDateTime { get; set; }

        public DateTime LastChangeDateTime { get; set; }

        public string CreatorIP { get; set; }

        public string LastChangerIP { get; set; }

        public virtual User Creator { get; set; }

        public virtual User LastChanger { get; set; }
    }
}
