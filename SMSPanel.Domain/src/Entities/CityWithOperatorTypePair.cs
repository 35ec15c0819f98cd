/*
 * Data record that pairs a postal-code bank contact id and a city name with an OperatorType.
 */
using SMSPanel.Common.Enums;

namespace SMSPanel.Domain.Entities
{
    public class CityWithOperatorTypePair
    {
        public int PostalcodeBankContactId { get; set; }
        public OperatorType OperatorType { get; set; }
        public string CityName { get; set; }
    }
}
