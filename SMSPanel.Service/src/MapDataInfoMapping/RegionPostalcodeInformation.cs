/*
 * Holds a postal code region's city name, three integer counts and coordinate points, using the
 * same point type as RegionData.
 */
using SMSPanel.Service.DataInfoMapping;
using System.Collections.Generic;

namespace SMSPanel.Service.MapDataInfoMapping
{
    public class RegionPostalcodeInformation
    {
        public string Postalcode { get; set; }
        public int MciCount { get; set; }
        public int MtnCount { get; set; }
        public int RightelCount { get; set; }
        public string CityName { get; set; }
        public List<CordinateData> Geos { get; set; }
    }
}
