/*
 * Plain data holder that pairs an SMS in/out box id with a RefId string.
 */
namespace SMSPanel.Domain.Concrete
{
    public class SlsManyToManyForDeliveryReportList
    {
        public int SmsInOutBoxId { get; set; }
        public string RefId { get; set; }
    }
}
