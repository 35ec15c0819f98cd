/*
 * XML shape for the wrapped province reply: an AllProvince root whose Provinces array holds
 * Province items with ID and Name.
 */
using System.Xml.Serialization;

namespace SMSPanel.Service.Concrete.RpgAgeAndSex
{
    public class RpgAgeAndSexProvince
    {
        [XmlElement("ID")]
        public int Id { get; set; }
        public string Name { get; set; }
    }

    [XmlRoot("AllProvince")]
    public class RpgAgeAndSexProvinceList
    {
        [XmlArrayItem("Province", typeof(RpgAgeAndSexProvince))]
        public RpgAgeAndSexProvince[] Provinces { get; set; }
    }

}
