/*
 * XML shape for the wrapped city reply: a CityOfProvince root whose Cities array holds City items
 * with ID and Name.
 */
using System.Xml.Serialization;

namespace SMSPanel.Service.Concrete.RpgAgeAndSex
{
    public class RpgAgeAndSexCity
    {
        [XmlElement("ID")]
        public int Id { get; set; }
        public string Name { get; set; }
    }

    [XmlRoot("CityOfProvince")]
    public class RpgAgeAndSexCityList
    {
        [XmlArrayItem("City", typeof(RpgAgeAndSexCity))]
        public RpgAgeAndSexCity[] Cities { get; set; }
    }
}
