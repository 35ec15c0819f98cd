/*
 * Join row that links one postal code record to one coordinate record by two long keys, each with
 * its own navigation property.
 */
using SMSPanel.Domain.Abstract;

namespace SMSPanel.Domain.Models
{
    public class PostalcodeCordinateMapping : CommonModelEntity
    {
        public long Id { get; set; }

        public long PostalcodeId { get; set; }

        public long CordinateId { get; set; }


        public virtual CordinateMap CordinateMap { get; set; }
        public virtual CordinateMapPostalcodes Postalcodes { get; set; }
    }

}
