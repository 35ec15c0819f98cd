/*
 * Describes a product owned by a user, with audit fields and the surveys attached to it.
 * CesSurveys is the collection side of the UserProduct link declared in CES_SurveyMap, and the
 * constructor seeds it with an empty list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using SMSPanel.Domain.Abstract;
using SMSPanel.Domain.Enums;

namespace SMSPanel.Domain.Models
{
    /// <summary>
    ///     همان مودول ها
    /// </summary>
    public class UserProduct : CommonModelEntity
    {
        /// <summary>
        /// Starting with an empty list lets code add surveys to a new product without a null check
        /// before EF loads or fixes up the collection.
        /// </summary>
        public UserProduct()
        {
            CesSurveys = new List<CES_Survey>();
        }

        public int ID { get; set; }

        public int User_ID_Owner { get; set; }

        [Display(Name = "نام محصول؟")]
        public string Name { get; set; }

        [Display(Name = "نام لاتینی")]
        public string LatinName { get; set; }

        [Display(Name = "کد مجصول")]
        public int Code { get; set; }

        [Display(Name = "کیوسک فعال باشد؟")]
        public bool IsActive { get; set; }

        public int Users_ID_Creator { get; set; }
        public int Users_ID_LastChanger { get; set; }
        public DateTime CreateDateTime { get; set; }
        public DateTime LastChangeDateTime { get; set; }
        public string CreatorIP { get; set; }
        public string LastChangerIP { get; set; }

        /// <summary>
        /// These navigation properties are virtual so that EF can substitute lazy-loading proxies
        /// for these links.
        /// </summary>
        public virtual User Creator { get; set; }
        public virtual User LastChanger { get; set; }
        public virtual User Owner { get; set; }
        public virtual ICollection<CES_Survey> CesSurveys { get; set; }
    }
}
