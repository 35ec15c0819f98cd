/*
 * Entity for one coordinate point kept as two required strings of at most 50 characters, linked to
 * a set of PostalcodeCordinateMapping rows.
 */
namespace SMSPanel.Domain.Models
{
    using SMSPanel.Domain.Abstract;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;

    public partial class CordinateMap : CommonModelEntity
    {
        public CordinateMap()
        {
            // Starts the set empty so mappings can be added to a new instance without a null
            // reference.
            this.PostalcodeCordinateMapping = new HashSet<PostalcodeCordinateMapping>();
        }

        public long Id { get; set; }
        [Required]
        [StringLength(50)]
        public string Lat { get; set; }
        [Required]
        [StringLength(50)]
        public string Lng { get; set; }

        public virtual ICollection<PostalcodeCordinateMapping> PostalcodeCordinateMapping { get; set; }
    }
}
