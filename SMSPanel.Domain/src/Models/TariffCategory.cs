/*
 * Groups tariffs under a titled category with a description and an on/off switch. Unlike Tariff,
 * its audit fields are nullable, so a category can exist with no recorded creator, changer,
 * timestamps or IPs.
 */
using SMSPanel.Domain.Abstract;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace SMSPanel.Domain.Models
{
    public class TariffCategory : CommonModelEntity
    {
        /// <summary>
        /// Starts Tariffs empty, so a new category can take tariffs straight away.
        /// </summary>
        public TariffCategory()
        {
            Tariffs = new List<Tariff>();
        }

        public int ID { get; set; }

        [Display(Name = "عنوان")]
        [Required(ErrorMessage = "لطفا عنوان را وارد کنید")]
        public string Title { get; set; }

        [Display(Name="شرح")]
        public string Desc { get; set; }

        [Display(Name="وضعیت(فعال/غیرفعال)")]
        [Required(ErrorMessage ="لطفا وضعیت را وارد کنید")]
        public bool IsActive { get; set; }

       
        public  int? Users_ID_Creator { get; set; }

      
        public  int? Users_ID_LastChanger { get; set; }

       
        public  DateTime? CreateDateTime { get; set; }

       
        public DateTime? LastChangeDateTime { get; set; }

      
        public  string CreatorIP { get; set; }

       
        public string LastChangerIP { get; set; }

       
        public virtual User Creator { get; set; }
        
       
        public virtual User LastChanger { get; set; }

        
        public virtual ICollection<Tariff> Tariffs { get; set; }
    }
}
