/*
 * Data holders pairing a postal code with a list of coordinate points.
 */
using System.Collections.Generic;

namespace SMSPanel.Service.DataInfoMapping
{
    public class CordinateData
    {
        /// <summary>
        /// Kept as strings, not numbers.
        /// </summary>
        public string lat { get; set; }
        public string lng { get; set; }
    }
    public class RegionData
    {
        public string Postalcode { get; set; }

        public List<CordinateData> Geos { get; set; }
    }
}
