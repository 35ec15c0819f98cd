/*
 * Entity for a postal code of up to ten characters, with three integer counts, a link to one
 * PostalCodeBankContact and a set of coordinate mapping rows.
 */
namespace SMSPanel.Domain.Models
{
    using SMSPanel.Domain.Abstract;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;

    public partial class CordinateMapPostalcodes : CommonModelEntity
    {
        public CordinateMapPostalcodes()
        {
            // Starts the set empty so a new instance can take mappings without a null check.
            this.PostalcodeCordinateMapping = new HashSet<PostalcodeCordinateMapping>();
        }

        public long Id { get; set; }
        [Required]
        [StringLength(10)]
        public string Postalcode { get; set; }
        public int MciCount { get; set; }
        public int MtnCount { get; set; }
        public int RightelCount { get; set; }
        /// <summary>
        /// Key value behind the PostalCodeBankContacts navigation below.
        /// </summary>
        public int PostalCodeBankContactsId { get; set; }

        public virtual PostalCodeBankContact PostalCodeBankContacts { get; set; }
        public virtual ICollection<PostalcodeCordinateMapping> PostalcodeCordinateMapping { get; set; }
    }
}
