/*
 * Entity storing a national code and phone number by integer ID, on the shared CommonModelEntity
 * base.
 */
using SMSPanel.Domain.Abstract;

namespace SMSPanel.Domain.Models
{
    public class BlackListedUser : CommonModelEntity
    {
        public int ID { get; set; }
        public string NationalCode { get; set; }
        public string PhoneNumber { get; set; }
    }
}
