/*
 * Stores a single prefix string under an integer ID as an entity.
 */
using SMSPanel.Domain.Abstract;

namespace SMSPanel.Domain.Models
{
    public class NoneCapitalPrefixes : CommonModelEntity
    {
        public int ID { get; set; }
        public string Prefix { get; set; }
    }
}
