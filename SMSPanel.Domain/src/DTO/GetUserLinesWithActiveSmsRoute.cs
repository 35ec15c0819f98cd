/*
 * One SMS line's id and number, with separate active flags for the line and for its route.
 */
namespace SMSPanel.Domain.DTO
{
    public class GetUserLinesWithActiveSmsRoute
    {
        public int SmsLineId { get; set; }
        public string Number { get; set; }
        public bool SmsLineIsActive { get; set; }
        public bool SmsRouteIsActive { get; set; }
    }
}
