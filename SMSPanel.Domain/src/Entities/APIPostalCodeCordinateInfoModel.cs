/*
 * Plain data shape that pairs a postal code and its id with a coordinate id and a latitude and
 * longitude held as strings.
 */
namespace SMSPanel.Domain.Entities
{
    public class APIPostalCodeCordinateInfoModel
    {
        public long PostalcodeId { get; set; }
        public string Postalcode { get; set; }
        public string lat { get; set; }
        public string lng { get; set; }
        public long CordinateMapId { get; set; }
    }
}
