/*
 * Stores a reusable title and text tagged with what it is used for and an active flag, plus
 * creator and last-changer audit fields with matching User navigations.
 */
using SMSPanel.Domain.Enums;
using System;
using System.ComponentModel.DataAnnotations;
using SMSPanel.Domain.Abstract;

namespace SMSPanel.Domain.Models
{
    public class FrequentTopic: CommonModelEntity
    {
        public int ID { get; set; }
        [Display(Name = "مورد استفاده")]
        [Required(ErrorMessage = "لطفا مورد استفاده را مشخص نمایید")]
        public FrequentTopicUsedForType UsedForType { get; set; }
        [Display(Name = "عنوان")]
        [Required(ErrorMessage = "لطفا عنوان را وارد کنید")]
        public string Title { get; set; }
        [Display(Name = "متن")]
        [Required(ErrorMessage = "لطفا متن را وارد کنید")]
        public string Text { get; set; }
        /// <summary>
        /// IsActive has no Required attribute; a bool always holds a value, so a new instance reads
        /// as inactive.
        /// </summary>
        [Display(Name = "متن سریع فعال باشد؟")]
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
