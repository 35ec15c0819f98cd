/*
 * Holds a mobile number and national code pair, with no behavior or validation.
 */
using SMSPanel.Domain.Abstract;

namespace SMSPanel.Domain.Models
{
    public class BlackListInformation
    {
        public string MobileNumber { get; set; }
        public string NationalCode { get; set; }
    }
}
