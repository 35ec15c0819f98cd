/*
 * Defines a price tier inside a tariff category: a title, a FromPrice to ToPrice band, a base unit
 * price, an active flag and a description. It also holds audit fields and links to its category,
 * products, per-route tariff prices, and the users who created and last changed it.
 */
using System.ComponentModel.DataAnnotations;
using System.Collections.Generic;
using System;
using SMSPanel.Domain.Abstract;
using SMSPanel.Common.Enums;

namespace SMSPanel.Domain.Models
{
    public class Tariff : CommonModelEntity
    {
        /// <summary>
        /// Both collections start empty, so a new tariff can be filled without null checks.
        /// </summary>
        public Tariff()
        {
            Products = new List<Product>();
            TariffPrices = new List<TariffPrice>();
        }

        public int ID { get; set; }

        public int TariffCategories_ID { get; set; }

        [Display(Name = "عنوان")]
        [Required(ErrorMessage = "لطفا عنوان را وارد کنید")]
        public string Title { get; set; }

        [Display(Name = "از مبلغ")]
        [Required(ErrorMessage = "لطفا از مبلغ  را وارد کنید")]
        public int FromPrice { get; set; }

        [Display(Name = "تا مبلغ")]
        [Required(ErrorMessage = "لطفا تا مبلغ  را وارد کنید")]
        public int ToPrice { get; set; }

        /// <summary>
        /// The inclusive range is 1 to 999, so 999 passes while 0 and 1000 fail validation; {0} in
        /// the messages is replaced with the display name.
        /// </summary>
        [Display(Name = "قیمت پایه")]
        [Required(ErrorMessage = "لطفا {0} را وارد کنید")]
        [Range(1d, 999d, ErrorMessage = "مقدار وارد شده در بازه معتبری نیست")]
        public int UnitPrice { get; set; }

        public bool IsActive { get; set; }

        [Display(Name = "شرح")]
        public string Desc { get; set; }

        public int Users_ID_Creator { get; set; }

        public int Users_ID_LastChanger { get; set; }

        public DateTime CreateDateTime { get; set; }

        public System.DateTime LastChangeDateTime { get; set; }

        public string CreatorIP { get; set; }

        public string LastChangerIP { get; set; }

        public virtual ICollection<Product> Products { get; set; }

        public virtual TariffCategory TariffCategory { get; set; }

        public virtual ICollection<TariffPrice> TariffPrices { get; set; }

        public virtual User Creator { get; set; }

        public virtual User LastChanger { get; set; }
    }
}
