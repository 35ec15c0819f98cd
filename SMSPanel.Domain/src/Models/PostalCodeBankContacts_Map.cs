/*
 * Describes a titled, city-scoped postal-code set for one operator, with an active flag and its
 * coordinate postal codes.
 */
using SMSPanel.Common.Enums;
using SMSPanel.Domain.Abstract;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace SMSPanel.Domain.Models
{
    public class PostalCodeBankContacts_Map : CommonModelEntity
    {
        /// <summary>
        /// Starts Postalcodes as an empty list, so a new instance can have items added without a
        /// null check.
        /// </summary>
        public PostalCodeBankContacts_Map()
        {
            Postalcodes = new List<CordinateMapPostalcodes>();
        }
        public int ID { get; set; }

        [DisplayName("عنوان")]
        public String Title { get; set; }

        [DisplayName("شهر")]
        public String City { get; set; }

        [DisplayName("اپراتور")]
        public OperatorType Operator { get; set; }

        [DisplayName("آیا فعال است")]
        public Boolean IsActive { get; set; }

        /// <summary>
        /// Virtual, so an ORM proxy can override it; the constructor's empty list applies only to
        /// instances created with new.
        /// </summary>
        public virtual ICollection<CordinateMapPostalcodes> Postalcodes { get; set; }
    }
}
