/*
 * Describes a contact bank by its title, city and operator, with flags, and links it to SMS in/out
 * box entries and to postal codes.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using SMSPanel.Common.Enums;
using SMSPanel.Domain.Abstract;

namespace SMSPanel.Domain.Models
{
    public class PostalCodeBankContact : CommonModelEntity
    {
        /// <summary>
        /// Starts both collections empty. Postalcodes is a HashSet, so adding an element equal to
        /// one already held, under the element type's equality, keeps only one copy.
        /// </summary>
        public PostalCodeBankContact()
        {
            SMSInOutBoxes = new List<SMSInOutBox>();
            this.Postalcodes = new HashSet<CordinateMapPostalcodes>();
        }

        public int ID { get; set; }

        [System.ComponentModel.DisplayName("عنوان")]
        public string Title { get; set; }

        [System.ComponentModel.DisplayName("شهر")]
        public string City { get; set; }

        [System.ComponentModel.DisplayName("اپراتور")]
        public OperatorType Operator { get; set; }

        [System.ComponentModel.DisplayName("آیا فعال است")]
        public bool IsActive  { get; set; }

        [System.ComponentModel.DisplayName("آیا بانک ویژه است")]
        public bool IsSpecialBankContact { get; set; }

        [System.ComponentModel.DisplayName("آیا سن و جنسیت دارد")]
        public bool HasAgeAndSex { get; set; }


        /// <summary>
        /// Unlike the navigation collections in the other models here, these two are not virtual,
        /// so a derived type cannot override them.
        /// </summary>
        public ICollection<SMSInOutBox> SMSInOutBoxes { get; set; }
        public ICollection<CordinateMapPostalcodes> Postalcodes { get;  set; }
    }
}
