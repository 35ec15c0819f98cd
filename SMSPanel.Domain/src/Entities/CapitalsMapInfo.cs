/*
 * Nested data for a map: a capital's name holds its postal codes, and each postal code holds its
 * coordinates as string lat and lng pairs with ids.
 */
using System.Collections.Generic;

namespace SMSPanel.Domain.Entities
{
    public class CapitalsMapInfo
    {
        public string CapitalsName { get; set; }
        public List<PostalCordinateInfo> postalNumbersCouns { get; set; }
    }
    public class GeoList
    {
        public string lat { get; set; }
        public string lng { get; set; }
        public long Id { get; set; }
    }
    public class PostalCordinateInfo
    {
        public string Postalcode { get; set; }
        public long PostalcodeId { get; set; }
        public List<GeoList> Geos { get; set; }
    }
}
