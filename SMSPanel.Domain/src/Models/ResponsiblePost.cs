using SMSPanel.Domain.Abstract;
using SMSPanel.Domain.Enums;
using System;
using System.ComponentModel.DataAnnotations;

namespace SMSPanel.Domain.Models
{
    /// <summary>
    /// Assigns a client's cartable work of one activity type to an organization post. When the
    /// client creates a cartable item of that type, it is sent to the posts assigned here (see
    /// EFCartableRepository.DoSaveAndAutoAssgin).
    /// </summary>
    public class ResponsiblePost : CommonModelEntity
    {
        public int ID { get; set; }

        [Display(Name = "مشتری")]
        [Required(ErrorMessage = "لطفا مشتری را وارد کنید")]
        public int Users_ID_Client { get; set; }

        [Display(Name = "سمت")]
        [Required(ErrorMessage = "لطفا سمت را وارد کنید")]
        public int OrganizationPosts_ID { get; set; }

        [Display(Name = "نوع فعالیت")]
        public CartableProcessType ActivityType { get; set; }

        [Display(Name = "نوع ارجاع")]
        public CartableAssignType AssignType { get; set; }

        public int Users_ID_Creator { get; set; }
        public int Users_ID_LastChanger { get; set; }
        public DateTime CreateDateTime { get; set; }
        public DateTime LastChangeDateTime { get; set; }
        public string CreatorIP { get; set; }
        public string LastChangerIP { get; set; }

        public virtual User Client { get; set; }
        public virtual OrganizationPost Post { get; set; }
        public virtual User Creator { get; set; }
        public virtual User LastChanger { get; set; }
    }
}
