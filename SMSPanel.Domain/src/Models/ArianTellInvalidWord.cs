/*
 * Entity with a Word string and an IsActive flag, plus the fields of CommonModelEntity.
 */
using SMSPanel.Domain.Abstract;
using System.ComponentModel.DataAnnotations;

namespace SMSPanel.Domain.Models
{
    public class ArianTellInvalidWord : CommonModelEntity
    {
        [Key]
        public int ID { get; set; }
        public string Word { get; set; }
        public bool IsActive { get; set; }
    }
}
